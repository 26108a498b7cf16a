/*
 * Keeps a process-wide map from notification names to handler lists; posting a name calls its
 * handlers synchronously in the order they were added. RemoveObserver drops every handler for that
 * name at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;

namespace Syviria
{
    public static class NotificationCenter
    {
        private static Dictionary<string, List<Action>> observers = new Dictionary<string, List<Action>>();

        public static void AddObserver(string notificationName, Action handler)
        {
            if (!observers.ContainsKey(notificationName))
            {
                observers[notificationName] = new List<Action>();
            }
            // Handlers are not deduplicated, so adding the same handler twice makes it run twice
            // per post.
            observers[notificationName].Add(handler);
        }

        public static void RemoveObserver(string notificationName)
        {
            if (observers.ContainsKey(notificationName))
            {
                observers.Remove(notificationName);
            }
        }

        /// <summary>
        /// Posting a name that has no observers does nothing.
        /// </summary>
        public static void PostNotification(string notificationName)
        {
            if (observers.ContainsKey(notificationName))
            {
                foreach (var handler in observers[notificationName])
                {
                    handler?.Invoke();
                }
            }
        }
    }
}
