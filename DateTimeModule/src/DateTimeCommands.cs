/*
 * Offers the host one "Run" action that formats the current local date and time and passes the
 * text to the application service host as a notification. The subject has a fixed name and
 * description, and its icon is empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shuriken.Base;

namespace DateTimeModule
{
    public class DateTimeCommands : ISubject
    {
        public List<IAction> GetListOfActions()
        {
            // A new list is built on each call, and its single action's delegate points back to
            // ExecuteAction on this instance.
            List<IAction> actions = new List<IAction>();
            actions.Add(new GeneralAction
                        ("Run",
                        "Run Command",
                        string.Empty,
                        true,
                        false,
                        new ActionExecuteDelegate(ExecuteAction),
                        this.GetType()));
            return actions;
        }

        public string Description
        {
            get
            {
                return "Shows the current date and time.";
            }

        }

        public string Icon
        {
            get
            {
                return string.Empty;
            }
            // The assigned value is dropped, so Icon always reads as an empty string.
            set
            {
            }
        }

        public string Name
        {
            get
            {
                return "Show Date Time";
            }

        }

        public void ExecuteAction(ISubject subject)
        {
            StringBuilder sb = new StringBuilder();
            // Both parts follow the current culture's long-date and short-time patterns, joined by
            // one space.
            sb.AppendFormat("{0} {1}", DateTime.Now.ToLongDateString(),
                DateTime.Now.ToShortTimeString());
            ApplicationServiceHost.DefaultInstance.ExecuteCommand("Application",
                                                                  "DisplayNotification",
                                                                  sb.ToString());
        }
    }
}
