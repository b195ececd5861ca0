/*
 * Shows how many stars the current chapter has and how many more it needs to reach its next
 * threshold of 20, 40 or 60. It offers Continue, which only closes, or Leave, which returns to the
 * home page. Active works out the chapter from the current level and fills both texts. Hide
 * refocuses the level page when the game is in the GAME_LEVEL_PAGE state, starts the hide
 * animation and sends a page-hide notification. No messages are registered, and OnMessage's single
 * case does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using FruitGarden;
namespace TinyTeam.UI
{
    public class RewardsStarsRemainPage : GamePage
    {
        Button btn_continue;
        Button btn_leave;
        Text starText;
        Text remainStarText;
        private string[] m_MessageList = new string[]
        {

        };
        public RewardsStarsRemainPage() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
        {
        }

        public override void Awake(GameObject go)
        {
            Controller.Instance.RegisterViewCommand(this, m_MessageList);
            btn_continue = transform.Find("Frame/Button-continue").GetComponent<Button>();
            btn_leave = transform.Find("Frame/Button-leave").GetComponent<Button>();
            starText = transform.Find("Frame/star/Text").GetComponent<Text>();
            remainStarText = transform.Find("Frame/content/Text").GetComponent<Text>();
            btn_continue.onClick.AddListener(OnCloseClick);
            btn_leave.onClick.AddListener(OnLeaveClick);
        }

        public override void OnMessage(IMessage message)
        {
            switch (message.Name)
            {
                case "ON_SHOW_STAR_REWARDS_PAGE":
                    break;
                default:
                    break;
            }
        }

        public override void Active()
        {
            base.Active();
            GlobalDelegate.OnPageShow(this);
            int currentLevel = InitScript.GetCurrentLevel();
            // Integer division gives 20 levels per chapter: levels 0–19 are chapter 0, 20–39 are
            // chapter 1, and level 45 is chapter 2.
            int chapter = currentLevel / 20;
            int starCount = InitScript.GetStarCountByChapter(chapter);
            // The denominator is fixed at 60, the last threshold.
            starText.text = starCount + "/" + 60;
            // Shows the stars needed for the next threshold. With 25 stars that is 15; at 60 or
            // more, none.
            if (starCount < 20)
            {
                remainStarText.text = (20 - starCount).ToString();
            }else if(starCount<40){
                remainStarText.text = (40 - starCount).ToString();
            }else if(starCount<60){
                remainStarText.text = (60 - starCount).ToString();
            }else{
                remainStarText.text = "0";
            }
        }

        public override void Refresh()
        {
        }

        private void OnLeaveClick(){
            // The level page is told to hide first, then this page hides, and then ShowHomePage is
            // sent with true.
            AppFacade.Instance.SendMessageCommand("GAME_LEVEL_PAGE_HIDE", null);
            Hide();
            AppFacade.Instance.SendMessageCommand("ShowHomePage",true);
        }

        private void OnCloseClick()
        {
            Hide();
        }

        public override void Hide()
        {
            // The state is checked, and the refocus message sent, right away rather than after the
            // hide animation.
            if (LevelManager.Instance.GameState == GameState.GAME_LEVEL_PAGE)
            {
                AppFacade.Instance.SendMessageCommand("GAME_LEVEL_PAGE_ONFOCUS", null);
            }
            onHide(transform as RectTransform, () =>
            {
                base.Hide();
            });
            // Called right after onHide is invoked, not inside its callback.
            GlobalDelegate.OnPageHide(this);
        }
    }
}
