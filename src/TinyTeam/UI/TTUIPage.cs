/*
 * Pages are made lazily, one per class name, and kept in allPages for the life of the process.
 * ShowPage creates a page on its first request. Show instantiates the layout once and passes it to
 * Awake, then calls Active and Refresh on every show, so subclasses set up in Awake and update in
 * Refresh. delegateSyncLoadUI must be set before any page first shows.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TinyTeam.UI
{
    public enum UIType { Normal }

    public enum UIMode { DoNothing }

    public enum UICollider { None }

    /// <summary>
    /// A page; its layout loads from UI/&lt;page type name&gt; through delegateSyncLoadUI the first time it shows.
    /// </summary>
    public abstract class TTUIPage
    {
        public static System.Func<string, Object> delegateSyncLoadUI;
        public static Dictionary<string, TTUIPage> allPages = new Dictionary<string, TTUIPage>();

        public UIType type;
        public UIMode mode;
        public UICollider collider;
        public GameObject gameObject;
        public Transform transform;

        protected TTUIPage(UIType type, UIMode mode, UICollider collider)
        {
            this.type = type;
            this.mode = mode;
            this.collider = collider;
        }

        public static void ShowPage<T>() where T : TTUIPage, new()
        {
            string pageName = typeof(T).Name;
            // Keyed by the class name alone, so classes with the same name in different namespaces
            // share one entry.
            if (!allPages.ContainsKey(pageName)) allPages[pageName] = new T();
            allPages[pageName].Show();
        }

        void Show()
        {
            if (gameObject == null)
            {
                // A loader result that isn't a GameObject becomes null here, and the next line
                // then throws.
                gameObject = Object.Instantiate(delegateSyncLoadUI("UI/" + GetType().Name)) as GameObject;
                transform = gameObject.transform;
                Awake(gameObject);
            }
            Active();
            Refresh();
        }

        public virtual void Awake(GameObject go)
        {
        }

        public virtual void Active()
        {
            gameObject.SetActive(true);
        }

        public virtual void Refresh()
        {
        }

        public virtual void Hide()
        {
            // Hiding only deactivates the page. It stays in allPages with its layout, which the
            // next show reuses.
            gameObject.SetActive(false);
        }

        public virtual void OnMessage(IMessage message)
        {
        }
    }
}
