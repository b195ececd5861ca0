using UnityEngine;

namespace LuaFramework
{
    public class SoundManager : MonoBehaviour
    {
        /// <param name="name">The clip's path under Resources.</param>
        public void Play(string name)
        {
            AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>(name), transform.position);
        }
    }
}
