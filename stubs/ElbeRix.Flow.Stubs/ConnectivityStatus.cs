// Stand-in for the maker's client runtime contract (not available) that
// CEConnectivityStatusProvider implements.
namespace ElbeRix.Flow.Client
{
    public interface IConnectivityStatusProvider
    {
        bool IsMetered();
        bool IsOnline();
        bool ShouldUpdateAutomatically();
    }
}
