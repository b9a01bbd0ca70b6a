// Stand-in for the maker's Flow6.Library.Exceptions (not available): the error that the client
// shows to the user.
using System;

namespace Flow6.Library.Exceptions
{
    public class FlowClientUserMessageException : Exception
    {
        public FlowClientUserMessageException(string message, string detailText, string technicalInfo) : base(message)
        {
            DetailText = detailText;
            TechnicalInfo = technicalInfo;
        }

        public string DetailText { get; private set; }
        public string TechnicalInfo { get; private set; }
    }
}
