/*
 * Sets Resources.Load as TTUIPage's synchronous UI loader, once per run, guarded by a static flag.
 */
using UnityEngine;
using TinyTeam.UI;

namespace TinyTeam.UI
{
    public class TTUIBind : MonoBehaviour
    {
        static bool isBind = false;

        public static void Bind()
        {
            if (!isBind)
            {
                isBind = true;
                TTUIPage.delegateSyncLoadUI = Resources.Load;
            }
        }
    }
}
