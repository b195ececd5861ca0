/*
 * Offers an in-app purchase that removes ads. The buy button sends SDK request 39 with a product
 * id built from the app's bundle identifier. The close button plays the hide animation. When a
 * BUY_REMOVE_COMPLETE message arrives, the page closes itself along the same path as the close
 * button. The SDKManager is looked up once in Awake and cached, so CallAndroid relies on Awake
 * having run.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TinyTeam.UI;
using FruitGarden;
namespace TinyTeam.UI
{
    public class RemoveADPage : GamePage
    {
        private Button button_buy;
        private Button button_close;
        private RectTransform frame;
        private SDKManager m_SDKMgr;
        private string[] m_MessageList = new string[]
        {
            "BUY_REMOVE_COMPLETE"
        };

        public RemoveADPage() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
        {
        }

        public override void Awake(GameObject go)
        {
            Controller.Instance.RegisterViewCommand(this, m_MessageList);

            frame = transform.Find("Frame") as RectTransform;
            button_buy = frame.Find("Buttons/Button-buy").GetComponent<Button>();
            button_close = frame.Find("Buttons/Button-close").GetComponent<Button>();
            button_buy.onClick.AddListener(OnBuyClick);
            button_close.onClick.AddListener(OnCloseClick);
            m_SDKMgr = AppFacade.Instance.GetManager<SDKManager>("SDKManager");
        }

        public override void OnMessage(IMessage message)
        {
            switch (message.Name)
            {
                case "BUY_REMOVE_COMPLETE":
                    // Going through OnCloseClick also fires the GlobalDelegate.OnButtonClick
                    // notification, even though no button was pressed.
                    OnCloseClick();
                    break;
                default:
                    break;
            }
        }

        public override void Active()
        {
            base.Active();
        }

        private void OnCloseClick()
        {
            GlobalDelegate.OnButtonClick();
            onHide(transform as RectTransform, () => {
                Hide();
            });
        }

        private void OnBuyClick()
        {
            GlobalDelegate.OnButtonClick();
            CallAndroid("removeads");
        }

        private void CallAndroid(string type)
        {
            SDKData data = new SDKData();
            // The same code, 39, is set on the data and on the MsgInfo wrapper built below.
            data.ID = 39;
            string buyID = type;
            // The part of the identifier up to and including its last dot is prepended to the
            // type. With "a.b.game", the last dot is at index 3, so Substring(0, 4) gives "a.b."
            // and buyID becomes "a.b.removeads". With no dot, buyID stays "removeads".
            int lastIndex=UnityEngine.Application.bundleIdentifier.LastIndexOf(".");
            if (lastIndex != -1)
            {
                string firstStr=UnityEngine.Application.bundleIdentifier.Substring(0, lastIndex+1);
                buyID = firstStr+type;
            }
            data.stringValue = buyID;
            MsgInfo info = new MsgInfo(39,data);
            m_SDKMgr.CallSDK(info);
        }
    }

}
