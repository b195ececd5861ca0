/*
 * Offers a way to keep playing a level: watch a rewarded video (sometimes offered), pay 90 coins,
 * or close and go to the failed page. Awake finds the buttons, wires their clicks, and builds one
 * reusable tween that slides the frame down from y = 800 to its layout position. Active replays
 * that tween and decides again whether the free button appears. A video request goes out from
 * OnFreeClick, and its result arrives later as VIDEO_RESP in OnMessage. Both that result and a
 * successful coin purchase lead to GameContinue, which passes 5 to LevelManager.ContinueLife after
 * handing a hide callback to onHide.
 */
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using FruitGarden;
namespace TinyTeam.UI
{
    public class OutOfLimitPage : GamePage
    {
        /// <summary>
        /// Built once in Awake and kept alive, so Active can Restart it on every show and Hide or
        /// GameContinue can Pause it.
        /// </summary>
        Tweener timer;
        /// <summary>
        /// Coin cost of continuing. Refresh shows it on the buy button, and OnBuyClick compares it
        /// with the balance and deducts it.
        /// </summary>
        private int resurgencePrice = 90;
        Button button_free;
        Button button_coins;
        Button button_buy;
        Button button_close;
        Vector2 originPoint;
        Vector2 targetPoint;
        RectTransform frame;
        Text resurgenceText;
        Text coinsText;
        /// <summary>
        /// The page receives only these message names. OnMessage acts on VIDEO_RESP alone.
        /// </summary>
        string[] m_MessageList = new string[] {
            "ShowHomePage",
            "VIDEO_RESP"
        };

        public OutOfLimitPage() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
        {
        }

        public override void Awake(GameObject go)
        {
            button_free = transform.Find("Frame/Buttons/Button-Free").GetComponent<Button>();
            button_close = transform.Find("Frame/Button-close").GetComponent<Button>();
            button_buy = transform.Find("Frame/Buttons/Button-Buy").GetComponent<Button>();
            button_coins = transform.Find("Frame/Button-coin").GetComponent<Button>();

            resurgenceText = button_buy.transform.Find("Text").GetComponent<Text>();
            coinsText = button_coins.transform.Find("Text").GetComponent<Text>();

            button_free.onClick.AddListener(OnFreeClick);
            button_close.onClick.AddListener(OnCloseClick);
            button_buy.onClick.AddListener(OnBuyClick);
            button_coins.onClick.AddListener(OnCoinsClick);


            frame = transform.Find("Frame") as RectTransform;
            originPoint = frame.anchoredPosition;
            // The start point keeps the frame's x and sets y to 800, so the frame slides
            // vertically into its original anchored position.
            targetPoint = new Vector2(originPoint.x, 800f);
            frame.anchoredPosition = targetPoint;
            timer = frame.DOAnchorPos(originPoint, 0.5f);
            // SetAutoKill(false) keeps DOTween from killing the tweener after its first run;
            // without it, later Restart calls in Active would act on a dead tween.
            timer.OnComplete(() => {
            }).SetAutoKill(false);
            // This registration is what routes VIDEO_RESP to OnMessage.
            Controller.Instance.RegisterViewCommand(this, m_MessageList);
        }

        public override void OnMessage(IMessage message)
        {
            switch (message.Name)
            {
                case "VIDEO_RESP":
                    // The body is true when the rewarded video was watched to the end.
                    if ((bool)message.Body)
                        GameContinue();
                    break;
                default:
                    break;
            }

        }

        public override void Active()
        {
            base.Active();
            timer.Restart();
            // Decided afresh on each show, so the free button can appear on one show and not on
            // the next.
            button_free.gameObject.SetActive(canShowFree());
            GlobalDelegate.OnPageShow(this);
        }

        private void OnFreeClick(){
            GlobalDelegate.OnButtonClick();
            // The page itself is not hidden here; it stays up until a VIDEO_RESP of true reaches
            // GameContinue.
            GlobalDelegate.OnPageHide(this);
            // The game continues only when VIDEO_RESP says the video was watched.
            AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(new FruitGarden.MsgInfo(3, null));
            AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(new FruitGarden.MsgInfo(34, new ConsumeData("WATCH_VIDEO", 100d, 1)));
        }

        private void OnCloseClick(){
            GlobalDelegate.OnButtonClick();
            GlobalDelegate.OnPageHide(this);
            // The failed page is shown, and this page hidden, only inside the callback given to
            // onHide.
            onHide(transform as RectTransform,()=> { TTUIPage.ShowPage<GameFailedPage>();Hide(); });
        }

        private void GameContinue()
        {
            GlobalDelegate.OnButtonClick();
            onHide(transform as RectTransform, () => {
                // Continuing, pausing the slide tween and hiding all run together in the onHide
                // callback.
                LevelManager.Instance.ContinueLife(5);
                timer.Pause();
                Hide();
            });
        }

        private void OnCoinsClick()
        {
            GlobalDelegate.OnButtonClick();
            AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(new MsgInfo(11, null));
        }

        private void OnBuyClick(){
            GlobalDelegate.OnButtonClick();
            // With 100 coins, 90 is deducted, leaving 10, and the game continues. With 89 coins
            // nothing is deducted and the SDK call below is made instead.
            if (InitScript.GetCoinsCount()>= resurgencePrice)
            {
                InitScript.AddCoinsCount(-resurgencePrice);
                GameContinue();
            }else{
                // Sends the same SDK code 11 as OnCoinsClick, but through the overload that takes
                // a plain int.
                AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(11);
            }
        }

        public override void Hide(){
            base.Hide();
            timer.Pause();
        }
        public override void Refresh(){
            base.Refresh();
            // Both values are read again on every Refresh, so the coin count reflects any purchase
            // made since the last show.
            resurgenceText.text = resurgencePrice.ToString();
            coinsText.text = InitScript.GetCoinsCount().ToString();
        }

        private bool canShowFree()
        {
            // Random.Range with ints excludes the upper bound, so values run from 0 to 99. The
            // test <= 30 passes for 31 of them, about 31%, and only when a video is available or
            // the game runs in the editor.
            int probability = Random.Range(0, 100);
            return probability <= 30 && (ADState.hasVideo || Application.isEditor);
        }

    }

}
