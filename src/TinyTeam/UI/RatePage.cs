/*
 * Shows a rating prompt. Each time the page becomes active, the frame pops in from zero scale with
 * an overshooting ease. Rate calls SDK code 37 and Later does not, but both record the prompt
 * through InitScript.SetFirstShowRate before hiding. Close only hides. Hide hands base.Hide to
 * onHide as a callback. The message list is empty, and OnMessage does nothing.
 */
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using FruitGarden;

namespace TinyTeam.UI
{
    public class RatePage : GamePage
    {

        Image[] targets;
        RectTransform frame;
        Image frameImage;

        Button btn_rate;
        Button btn_later;
        Button btn_close;

        Vector3 originalFrame;

        private string[] m_MessageList = new string[]
        {
        };

        public RatePage() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
        {
        }

        public override void Awake(GameObject go)
        {

            Controller.Instance.RegisterViewCommand(this, m_MessageList);

            frame = transform.Find("Frame") as RectTransform;
            btn_rate = frame.Find("Button-Rate").GetComponent<Button>();
            btn_later = frame.Find("Button-Later").GetComponent<Button>();
            btn_close = frame.Find("Button-Close").GetComponent<Button>();
            originalFrame = frame.localScale;

            btn_rate.onClick.AddListener(OnRateClick);
            btn_later.onClick.AddListener(OnLaterClick);
            btn_close.onClick.AddListener(OnCloseClick);
        }

        public override void OnMessage(IMessage message)
        {
        }

        public override void Active()
        {
            base.Active();
            // The scale is reset to zero on every show so the pop-in replays. It grows to
            // Vector3.one, not to the stored originalFrame.
            frame.localScale = Vector3.zero;
            frame.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
        }

        public override void Refresh()
        {
        }

        private void OnRateClick(){
            AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(37);
            InitScript.SetFirstShowRate();
            Hide();
        }

        private void OnLaterClick(){
            InitScript.SetFirstShowRate();
            Hide();
        }

        private void OnCloseClick(){
            // Unlike the other two buttons, closing does not call SetFirstShowRate.
            Hide();
        }

        public override void Hide(){
            // base.Hide runs only from onHide's callback, not directly.
            onHide(transform as RectTransform,()=>{
                base.Hide();
            });
        }
    }
}
