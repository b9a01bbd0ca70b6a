/*
 * Reports a fixed connectivity state: always online, never metered, and automatic updating always
 * off.
 */
namespace ElbeRix.Flow.Client.CE2 {
    public class CEConnectivityStatusProvider : IConnectivityStatusProvider {
        public bool IsMetered() {
            return false;
        }

        public bool IsOnline() {
            return true;
        }

        public bool ShouldUpdateAutomatically() {
            return false;
        }
    }
}
