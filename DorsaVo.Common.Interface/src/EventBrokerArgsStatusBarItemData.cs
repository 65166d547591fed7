/*
 * Carries the name of a status bar item, the action to apply to it and, for SetText, the text to
 * show.
 */
namespace DorsaVo.Common.Interface
{


    public class EventBrokerArgsStatusBarItemData
    {
        /// <summary>
        /// Chains to the validating constructor with SetText and then stores the text. With the
        /// other constructor, Text stays null.
        /// </summary>
        public EventBrokerArgsStatusBarItemData(string statusBarItem, string text)
            : this(statusBarItem, StatusBarItemAction.SetText)
        {
            Text = text;
        }

        public EventBrokerArgsStatusBarItemData(string statusBarItem, StatusBarItemAction action)
        {
            // A null or empty item name throws before any property is set.
            if (string.IsNullOrEmpty(statusBarItem))
            {
                throw new System.ArgumentNullException("statusBarItem");
            }

            this.StatusBarItem = statusBarItem;
            this.Action = action;
        }


        public StatusBarItemAction Action
        {
            get;
            private set;
        }

        public string StatusBarItem
        {
            get;
            private set;
        }

        public string Text
        {
            get;
            private set;
        }
    }
}
