/*
 * Builds one pipe-delimited, newline-terminated line from a title, a body, a priority, a
 * time-to-live and a sensitive flag, and returns an empty string for an unknown priority.
 */
using System;
using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.NoticeTileMessageBuilder
{
    public class MessageBuilder
    {
        private string[] _priorityValues = new string[] { "high", "medium", "low" };
       private const string MESSAGE_FORMAT = "{0}|{1}|{2}|{3}|{4}\n";

        public SimplSharpString BuildMessage(SimplSharpString title, SimplSharpString message, SimplSharpString priority, ushort timeToLive, ushort sensitive)
        {
           // Lowercasing lets "High" or "LOW" pass the check, and the lowercase form is what gets
           // sent.
           var priorityString = priority.ToString().ToLower();
           if (priorityString != "high" && priorityString != "medium" && priorityString != "low")
            {
               ErrorLog.Error("An invalid priority was given to the MessageBuilder! Please use \"high\", \"medium\", or \"low\"");
               return string.Empty;
            }

           // For example, timeToLive 30 with sensitive 1 gives "Alert|Door|high|30|true\n", and
           // any sensitive value other than 1 gives "false".
           return string.Format(MESSAGE_FORMAT, title, message, priorityString, timeToLive, sensitive == 1 ? "true" : "false");
        }
    }
}
