/*
 * Claim dialog for a chapter's star rewards. A StarRewardData carrying the chapter and a gift
 * index from 0 to 2 arrives in ON_SHOW_STAR_REWARDS_PAGE. OnMessage stores it, and CheckState then
 * shows either an unlocked view with the coin amount and a claim button, or a locked view with the
 * stars still needed, using thresholds 20, 40 and 60. Claiming adds coins only once per chapter
 * and gift, records that through InitScript, broadcasts COINS_CHANGE and REWARDS_STARS_CHAGED, and
 * closes. The message must arrive before a claim, because OnCliamClick reads starRewardData.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using FruitGarden;

/// <summary>
/// Message body for the rewards page. The giftIndex selects both the star threshold and the coin
/// reward there.
/// </summary>
public class StarRewardData
{
    public int chapter;
    public int giftIndex;
    public StarRewardData(int chapter, int giftIndex)
    {
        this.chapter = chapter;
        this.giftIndex = giftIndex;
    }
}

namespace TinyTeam.UI
{
    public class StarsRewardsPage : GamePage
    {
        /// <summary>
        /// Null until the first ON_SHOW_STAR_REWARDS_PAGE message, then replaced by each new one.
        /// </summary>
        StarRewardData starRewardData;
        Button btn_close;
        Button btn_cliam;
        GameObject activeObj;
        GameObject unactiveObj;
        Text star_text;
        Text remainStar_text;
        Text coins_text;
        /// <summary>
        /// Coin rewards for gift indexes 0, 1 and 2. They are shown in coins_text when unlocked and
        /// added on claim.
        /// </summary>
        private int giftRewards1 = 15;
        private int giftRewards2 = 30;
        private int giftRewards3 = 60;
        private string[] m_MessageList = new string[]
        {
            "ON_SHOW_STAR_REWARDS_PAGE"
        };
        public StarsRewardsPage() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
        {
        }

        public override void Awake(GameObject go)
        {
            Controller.Instance.RegisterViewCommand(this, m_MessageList);
            btn_close = transform.Find("Frame/Button-close").GetComponent<Button>();
            btn_close.onClick.AddListener(OnCloseClick);
            activeObj = transform.Find("Frame/content/active").gameObject;
            unactiveObj = transform.Find("Frame/content/unactive").gameObject;

            star_text = unactiveObj.transform.Find("star/Text").GetComponent<Text>();
            remainStar_text = unactiveObj.transform.Find("num").GetComponent<Text>();
            coins_text = activeObj.transform.Find("coins/Text").GetComponent<Text>();
            btn_cliam = activeObj.transform.Find("Button-claim").GetComponent<Button>();
            btn_cliam.onClick.AddListener(OnCliamClick);
        }

        public override void OnMessage(IMessage message)
        {
            switch (message.Name)
            {
                case "ON_SHOW_STAR_REWARDS_PAGE":
                    // The body must be a StarRewardData, or the cast throws. The views are set
                    // here, when the message arrives; Active does not recompute them.
                    starRewardData = (StarRewardData)message.Body;
                    CheckState();
                    break;
                default:
                    break;
            }
        }

        public override void Active()
        {
            base.Active();
            GlobalDelegate.OnPageShow(this);
        }

        public override void Refresh()
        {
        }

        private void OnCliamClick()
        {
            // Checking the stored flag keeps a reward from being paid twice. A second claim still
            // closes the page but adds nothing.
            bool hasGetReward = InitScript.GetStarRewardHasGet(starRewardData.chapter, starRewardData.giftIndex);
            if(!hasGetReward){
                // A gift index outside 0–2 keeps this value of 15. The star count is not checked
                // again here: the claim button sits under activeObj, which CheckState shows only
                // once the threshold is met.
                int rewardsCoins = 15;
                switch (starRewardData.giftIndex)
                {
                    case 0:
                        rewardsCoins = giftRewards1;
                        break;
                    case 1:
                        rewardsCoins = giftRewards2;
                        break;
                    case 2:
                        rewardsCoins = giftRewards3;
                        break;
                    default:
                        break;
                }
                InitScript.AddCoinsCount(rewardsCoins);
                // The flag is stored after the coins are added, and both broadcasts go out after
                // that, so listeners read the updated values.
                InitScript.SetStarRewardHasGet(starRewardData.chapter, starRewardData.giftIndex,true);
                AppFacade.Instance.SendMessageCommand("COINS_CHANGE", null);
                AppFacade.Instance.SendMessageCommand("REWARDS_STARS_CHAGED", null);
            }
            Hide();

        }

        private void OnCloseClick()
        {
            Hide();
        }

        public override void Hide()
        {
            onHide(transform as RectTransform, () =>
            {
                base.Hide();
            });
            // Sent right after onHide is invoked, not inside its callback.
            GlobalDelegate.OnPageHide(this);
        }

        private void CheckState(){
            int currentStarCount = InitScript.GetStarCountByChapter(starRewardData.chapter);
            // A gift index outside 0–2 matches no case and leaves both views as they were from the
            // last message.
            switch (starRewardData.giftIndex)
            {
                case 0:
                    if(currentStarCount < 20){
                        activeObj.SetActive(false);
                        unactiveObj.SetActive(true);
                        // For gift 1 with 25 stars, the locked view shows "15" and "25/60". With
                        // 40 or more stars it shows the unlocked view with 30 coins. In each
                        // locked branch the difference is positive, so Mathf.Abs does not change
                        // it.
                        remainStar_text.text = Mathf.Abs(20 - currentStarCount).ToString();
                        star_text.text = currentStarCount.ToString() + "/" + 60.ToString();
                    }else{
                        activeObj.SetActive(true);
                        unactiveObj.SetActive(false);
                        coins_text.text = giftRewards1.ToString();
                    }
                    break;
                case 1:
                    if(currentStarCount < 40){
                        activeObj.SetActive(false);
                        unactiveObj.SetActive(true);
                        remainStar_text.text = Mathf.Abs(40 - currentStarCount).ToString();
                        star_text.text = currentStarCount.ToString() + "/" + 60.ToString();
                    }else{
                        activeObj.SetActive(true);
                        unactiveObj.SetActive(false);
                        coins_text.text = giftRewards2.ToString();
                    }
                    break;
                case 2:
                    if(currentStarCount < 60){
                        activeObj.SetActive(false);
                        unactiveObj.SetActive(true);
                        remainStar_text.text = Mathf.Abs(60 - currentStarCount).ToString();
                        star_text.text = currentStarCount.ToString() + "/" + 60.ToString();
                    }else{
                        activeObj.SetActive(true);
                        unactiveObj.SetActive(false);
                        coins_text.text = giftRewards3.ToString();
                    }
                    break;
            }
        }
    }
}
