/*
 * Shows the PVP cup result dialog. Init puts three consecutive league tiers from s_league_info
 * into the three cup slots and sets a progress bar from the score before the match to the score
 * after adding rewardcups. Bar positions 0, 1 and 2 match the thresholds of the three shown cups,
 * and fractions are places inside a gap. currentcups and rewardcups must be set before Start calls
 * Init. The confirm button sends a leave-room message and closes the frame.
 */
using UnityEngine;

namespace Seed
{
    internal class PVPCupsReportFrame : GUIFrame
    {
        public static PVPCupsReportFrame Instance = null;

        /// <summary>
        /// Score before the match. Init uses it to find the current tier and where the bar starts.
        /// </summary>
        public int currentcups = 0;
        /// <summary>
        /// Change from this match. Init handles totals below the current tier and at or below zero,
        /// so the sum can fall.
        /// </summary>
        public int rewardcups = 0;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PVPCupsReportFrame>("PVPCupsReport");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PVPCupsReport");
        }

        public override void RegisterEvents()
        {
            PVPCupsReportFrame.Instance = this;

            App.game.guiMgr.RegisterEvent("PVPCupsReport_Ensure", PVPCupsReport_Ensure);
        }

        public override void UnRegisteEvents()
        {
            PVPCupsReportFrame.Instance = null;

            App.game.guiMgr.UnRegisterEvent("PVPCupsReport_Ensure");
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("PVPCupsReport");
            UnRegister();
        }

        // Use this for initialization
        public override void Start()
        {
            base.Start();

            Init();
        }

        // Update is called once per frame
        public override void Update()
        {
            base.Update();
        }

        void Init()
        {
            // nowData is the tier for currentcups, or null when no tier matches. The branches
            // below handle the top tier, tier 1, middle tiers and the null case.
            s_league_info.s_league_info_data nowData = CommonTools.GetLeagueInfo(currentcups);
            if (nowData != null && nowData.id == s_league_info.GetDataCount())
            {
                // At the last tier only the middle cup is shown, with its progress hidden and its
                // name and minimum filled directly.
                PVPCupsReport.Instance.Cups[0].gameObject.SetActive(false);
                PVPCupsReport.Instance.Cups[2].gameObject.SetActive(false);
                PVPCupsReport.Instance.Cups[1].transform.FindChild("process").gameObject.SetActive(false);
                PVPCupsReport.Instance.Cups[1].transform.FindChild("action/bg").GetComponent<UISprite>().spriteName = nowData.icon;
                PVPCupsReport.Instance.Cups[1].transform.FindChild("label").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText(nowData.name);
                PVPCupsReport.Instance.Cups[1].transform.FindChild("num/label").GetComponent<UILabel>().text = nowData.integralMin.ToString() + App.game.multiLangMgr.GetText("score");
            }
            else
            {
                if (nowData != null)
                {
                    if (nowData.id == 1)
                    {
                        // Tiers 1 to 3 go into slots 0 to 2.
                        for (int i = 1; i < 4; i++)
                        {
                            s_league_info.s_league_info_data curData = s_league_info.GetDataById(i);
                            PVPCupsReport.Instance.Cups[i-1].icon.spriteName = curData.icon;
                            SetCupsIcon(i - 1, curData.icon, curData.darkIcon);
                            PVPCupsReport.Instance.Cups[i - 1].name.text = App.game.multiLangMgr.GetText(curData.name);
                            PVPCupsReport.Instance.Cups[i - 1].num.text = curData.integralMin.ToString();
                        }
                        //设置进度条;
                        float cpValue = (float)currentcups / s_league_info.GetDataById(2).integralMin;
                        // cpValue treats tier 1 as starting at 0, so position 1 is tier 2's
                        // minimum; for example, 60 cups with tier 2 at 100 gives 0.6.
                        float reValue = 0;
                        if ((currentcups + rewardcups) <= 0)
                        {
                            reValue = 0;
                        }
                        else if ((currentcups + rewardcups) >= s_league_info.GetDataById(2).integralMin)
                        {
                            // Past tier 2 the position is 1 plus the fraction of the gap from tier
                            // 2 to tier 3, capped at 2. For example, tiers at 100 and 300 and a
                            // new total of 200 give 1.5.
                            reValue = 1 + ((currentcups + rewardcups) - s_league_info.GetDataById(2).integralMin) * 1f / (s_league_info.GetDataById(3).integralMin - s_league_info.GetDataById(2).integralMin);
                            if (reValue > 2)
                            {
                                reValue = 2;
                            }
                        }
                        else
                        {
                            // Below tier 2 the target is the new total as a fraction of tier 1's
                            // integralMax.
                            reValue = ((currentcups + rewardcups) * 1f) / nowData.integralMax;
                        }
                        Instance.SetProcess(cpValue, reValue);
                    }
                    else
                    {
                        //设置进度条;
                        for (int i = nowData.id - 1; i < nowData.id - 1 + 3; i++)
                        {
                            // Slots show the previous, current and next tiers, ids nowData.id - 1
                            // to nowData.id + 1. A next tier exists because the top tier took the
                            // first branch.
                            s_league_info.s_league_info_data curData = s_league_info.GetDataById(i);
                            PVPCupsReport.Instance.Cups[i - (nowData.id - 1)].icon.spriteName = curData.icon;
                            SetCupsIcon(i - (nowData.id - 1), curData.icon, curData.darkIcon);
                            PVPCupsReport.Instance.Cups[i - (nowData.id - 1)].name.text = App.game.multiLangMgr.GetText(curData.name);
                            PVPCupsReport.Instance.Cups[i - (nowData.id - 1)].num.text = curData.integralMin.ToString();
                        }
                        // The position is 1 at the current tier's minimum and 2 at the next tier's
                        // minimum.
                        float cpValue = 1 + ((currentcups - nowData.integralMin) * 1f / (s_league_info.GetDataById(nowData.id + 1).integralMin - nowData.integralMin));
                        float reValue = 0;
                        // Falling below the current tier maps into 0..1 across the previous tier's
                        // gap, while going above integralMax pins the target at 2.
                        if ((currentcups + rewardcups) < nowData.integralMin)
                            reValue = ((currentcups + rewardcups) - s_league_info.GetDataById(nowData.id - 1).integralMin) * 1f / (nowData.integralMin - s_league_info.GetDataById(nowData.id - 1).integralMin);
                        else if ((currentcups + rewardcups) > nowData.integralMax)
                            reValue = 2;
                        else
                            reValue = 1 + ((currentcups + rewardcups) - nowData.integralMin) * 1f / (s_league_info.GetDataById(nowData.id + 1).integralMin - nowData.integralMin);

                        Instance.SetProcess(cpValue, reValue);
                    }
                }
                else
                {
                    // With no matching tier, the last three tiers fill the slots: i runs from
                    // count - 2 to count into slots 0 to 2.
                    int count = s_league_info.GetDataCount();
                    for (int i = count - 2; i <= count; i++)
                    {
                        s_league_info.s_league_info_data curData = s_league_info.GetDataById(i);
                        PVPCupsReport.Instance.Cups[i - (count - 2)].icon.spriteName = curData.icon;
                        SetCupsIcon(i - (count - 2), curData.icon, curData.darkIcon);
                        PVPCupsReport.Instance.Cups[i - (count - 2)].name.text = App.game.multiLangMgr.GetText(curData.name);
                        PVPCupsReport.Instance.Cups[i - (count - 2)].num.text = curData.integralMin.ToString();
                    }
                    // The bar is set only when the new total is below the last tier's minimum. It
                    // then starts full at 2 and falls back into the gap between the last two
                    // tiers.
                    if ((currentcups + rewardcups) < s_league_info.GetDataById(count).integralMin)
                    {
                        float cpValue = 2;
                        float reValue = 1 + ((currentcups + rewardcups) - s_league_info.GetDataById(count - 1).integralMin) * 1f / (s_league_info.GetDataById(count).integralMin - s_league_info.GetDataById(count - 1).integralMin);

                        Instance.SetProcess(cpValue, reValue);
                    }
                }
            }
        }

        /// <summary>
        /// The leave-room message goes out before the dialog closes, and closing unregisters the
        /// frame type.
        /// </summary>
        private void PVPCupsReport_Ensure(string msg)
        {
            // 发送离开房间的消息;
            MsgPVP.SendLeaveRoom();

            CloseDialog();
        }

        /// <summary>
        /// 设置奖励铜钱
        /// </summary>
        /// <param name="num">Number.</param>
        public void SetRewardDenounce(int num)
        {
            // The label joins the localized "denouce" text, a colon and the amount.
            PVPCupsReport.Instance.RewardCoin.text = App.game.multiLangMgr.GetText("denouce") + ":" + num.ToString();
        }

        /// <summary>
        /// 设置总杯数;
        /// </summary>
        /// <param name="num">Number.</param>
        public void SetTotalCups(int num)
        {
            PVPCupsReport.Instance.TotalCups.text = App.game.multiLangMgr.GetText("score") + ":" + num.ToString();
        }

        /// <summary>
        /// 设置杯子icon;
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="lightIcon">Light icon.</param>
        /// <param name="grayIcon">Gray icon.</param>
        public void SetCupsIcon(int id, string lightIcon, string grayIcon)
        {
            // Only stores the sprite names for the reached and unreached looks of the cup;
            // choosing which one to show is left to the slot.
            PVPCupsReport.Instance.Cups[id].iconGetupSprite = lightIcon;
            PVPCupsReport.Instance.Cups[id].iconUnGetupSprite = grayIcon;
        }

        /// <summary>
        /// 设置进度条;
        /// </summary>
        /// <param name="fromValue">From value.</param>
        /// <param name="toValue">To value.</param>
        public void SetProcess(float fromValue, float toValue)
        {
            // Both values use the 0 to 2 scale Init computes, where whole numbers are the
            // thresholds of the three shown cups.
            PVPCupsReport.Instance.SetTotalProcess(fromValue, toValue);
        }
    }
}
