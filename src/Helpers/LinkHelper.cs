using System;

namespace Melretro.Newsfeed.Shared.Helpers
{
    public class LinkHelper
    {
        public enum ActionType
        {
            ViewStory = 1,
            Unknown = 99
        }

        public const string ProtocolName = "Melretro.News";
        /// <summary>
        /// A static field rather than a constant, so building, parsing and IsPulseUrl all read its
        /// current value.
        /// </summary>
        public static string ProtocolPrefix = "Melretro.News://";

        public class PulseLink
        {
            private string _server;
            private string _app;
            private ActionType _actionType;
            private int _actionId;
            private string _url;
            private bool _isValid = false;

            public PulseLink(string server, string app, ActionType actionType, int actionId)
            {
                _server = server;
                _app = app;
                _actionType = actionType;
                _actionId = actionId;
                _url = buildPulseUrl();
                _isValid = true;
            }

            /// <summary>
            /// When the URL lacks the prefix nothing is parsed: Server and App stay null, ActionId
            /// stays 0, ActionType is the unnamed value 0 and IsValid is false. A null url throws
            /// from the ToLower call in IsPulseUrl.
            /// </summary>
            public PulseLink(string url)
            {
                 _url = url;
                 parsePulseUrl();
            }

            public string Server
            {
                get { return _server; }
            }

            public string App
            {
                get { return _app; }
            }

            public ActionType ActionType
            {
                get { return _actionType; }
            }

            public int ActionId
            {
                get { return _actionId; }
            }

            public string Url
            {
                get { return _url; }
            }

            public bool IsValid
            {
                get { return _isValid; }
            }

            private string buildPulseUrl()
            {
                return String.Format("{0}{1}/{2}/{3}/{4}", ProtocolPrefix, _server, _app, (int)_actionType, _actionId);
            }

            private void parsePulseUrl()
            {
                if (IsPulseUrl(_url))
                {
                    // The prefix is removed by length, so a differently cased prefix is also
                    // stripped; segments past the fourth are ignored.
                    string[] segments = _url.Substring(ProtocolPrefix.Length).Split(new char[] { '/' });
                    _server = (segments.Length > 0) ? segments[0] : String.Empty;
                    _app = (segments.Length > 1) ? segments[1] : String.Empty;
                    int temp;


                    // An action of 99 parses and is defined, but it is Unknown and so still leaves
                    // the link invalid.
                    if (segments.Length > 2 && Int32.TryParse(segments[2], out temp) && Enum.IsDefined(typeof(ActionType), temp))
                    {
                        _actionType = (ActionType)temp;
                    }
                    else
                    {
                        // A missing or non-numeric action segment, or a number that is no
                        // ActionType, becomes Unknown.
                        _actionType = ActionType.Unknown;
                    }

                    if (segments.Length > 3 && Int32.TryParse(segments[3], out temp))
                    {
                        _actionId = temp;
                    }
                    else
                    {
                        // -1 marks a missing or non-numeric id, so a URL whose id is literally -1
                        // is also invalid.
                        _actionId = -1;
                    }

                    //The url is valid is both factors are valid
                    if (_actionType == ActionType.Unknown || _actionId == -1)
                    {
                        _isValid = false;
                    }
                    else
                    {
                        _isValid = true;
                    }
                }
            }
        }

        public static bool IsPulseUrl(string url)
        {
            // Both strings are lowercased before comparison, which makes the check
            // case-insensitive.
            return url.ToLower().StartsWith(ProtocolPrefix.ToLower());
        }
    }
}
