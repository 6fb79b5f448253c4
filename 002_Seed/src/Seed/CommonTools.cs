using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Helpers shared by the frames: time and number formats, and the names, icons and quality
    /// frames of what a reward packet holds. A packet names its content as "type,id,count": types
    /// 5 and 13 are items (id from s_item_info); every other type is a resource (s_resources_info,
    /// found by its type).
    /// </summary>
    public class CommonTools
    {
        /// <summary>Text colour tags: red, and the end of a colour.</summary>
        public const string multiLanguageColor_red = "[ff0000]";
        public const string multiLanguageColor_end = "[-]";

        /// <summary>
        /// Puts the lights of a shown model under it: the prefab "ModelLights".
        /// </summary>
        public static void CreateLights(Transform parent)
        {
            GameObject lights = App.game.resMgr.Instantiate("ModelLights", false) as GameObject;
            if (lights == null)
            {
                Debuger.Log("no lights to create");
                return;
            }
            lights.transform.parent = parent;
            lights.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Seconds as HH:MM:SS; hours are not wrapped at 24, e.g. 3725 gives "01:02:05".
        /// </summary>
        public static string FormatTime(int seconds)
        {
            if (seconds < 0)
            {
                seconds = 0;
            }
            return (seconds / 3600).ToString("00") + ":" + (seconds % 3600 / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC, as the server's time stamps count.
        /// </summary>
        public static int getCurrentTime()
        {
            return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        /// <summary>
        /// A number with thousands separators, e.g. 1234567 gives "1,234,567".
        /// </summary>
        public static string NumberFormat(int number)
        {
            return number.ToString("N0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The item frame of a quality (1 normal to 6 yellow): "box1_bg" to "box6_bg"; other
        /// values get the normal frame.
        /// </summary>
        public static string GetItemQualityBg(int quality)
        {
            return "box" + ClampQuality(quality) + "_bg";
        }

        /// <summary>
        /// The round frame of a quality, for the obtain tips: "circle1_bg" to "circle6_bg".
        /// </summary>
        public static string GetCircleResByQuality(int quality)
        {
            return "circle" + ClampQuality(quality) + "_bg";
        }

        /// <summary>
        /// The frame of a packet's content by the item's quality; what is not an item gets the
        /// normal frame.
        /// </summary>
        public static string GetPackageQualityBg(int itemId)
        {
            s_item_info.s_item_info_data item = s_item_info.GetDataById(itemId);
            return GetItemQualityBg(item != null ? item.quality : 1);
        }

        public static string GetPackageQualityBg(int itemId, int type)
        {
            if (IsItem(type))
            {
                return GetPackageQualityBg(itemId);
            }
            return GetItemQualityBg(1);
        }

        /// <summary>
        /// The icon of a resource, by its type.
        /// </summary>
        public static string GetPackageResIconName(int type)
        {
            return GetPackageResIconName(type, 0);
        }

        /// <summary>
        /// The icon of a packet's content: the item's icon, or the resource's.
        /// </summary>
        public static string GetPackageResIconName(int type, int id)
        {
            if (IsItem(type))
            {
                s_item_info.s_item_info_data item = s_item_info.GetDataById(id);
                return item != null ? item.icon : string.Empty;
            }
            s_resources_info.s_resources_info_data res = GetResource(type, id);
            return res != null ? res.icon : string.Empty;
        }

        /// <summary>
        /// The icon of what a cost or reward is paid in, e.g. crystal or blue diamonds.
        /// </summary>
        public static string ItemTypeIcon(lib.ItemType type, int id)
        {
            return GetPackageResIconName((int)type, id);
        }

        public static string GetPackageResName(int type)
        {
            return GetPackageResName(type, 0);
        }

        /// <summary>
        /// The shown name of a packet's content: the item's name, or the resource's.
        /// </summary>
        public static string GetPackageResName(int type, int id)
        {
            if (IsItem(type))
            {
                s_item_info.s_item_info_data item = s_item_info.GetDataById(id);
                return item != null ? App.game.multiLangMgr.GetText(item.name) : string.Empty;
            }
            s_resources_info.s_resources_info_data res = GetResource(type, id);
            return res != null ? App.game.multiLangMgr.GetText(res.name) : string.Empty;
        }

        /// <summary>
        /// Whether the item is a fragment (big type 3).
        /// </summary>
        public static bool ItemIsFragment(int itemId)
        {
            s_item_info.s_item_info_data item = s_item_info.GetDataById(itemId);
            return item != null && item.bigtype == 3;
        }

        /// <summary>
        /// The drop packet's content for the local player's career ("type,id,count;..."); a
        /// career with no list of its own gets the shared one.
        /// </summary>
        public static string GetDropPacketData(int dropPacketId)
        {
            s_drop_packet_info.s_drop_packet_info_data data = s_drop_packet_info.GetDataById(dropPacketId);
            if (data == null)
            {
                return string.Empty;
            }
            string packet = string.Empty;
            switch (App.game.localUserData.Career)
            {
                case (int)Career.POLICY:
                    packet = data.hzdropout;
                    break;
                case (int)Career.CHU:
                    packet = data.hldropout;
                    break;
                case (int)Career.TU:
                    packet = data.tzdropout;
                    break;
                case (int)Career.GHOST:
                    packet = data.kndropout;
                    break;
            }
            if (packet == null || packet.Length < 2)
            {
                packet = data.packet;
            }
            return packet;
        }

        /// <summary>
        /// How much of a resource (by its resource code) the local player has.
        /// </summary>
        public static int GetResNum(int type)
        {
            LocalUserData user = App.game.localUserData;
            switch (type)
            {
                case (int)ResProperty.PROPERTY_COIN:
                    return user.Coin;
                case (int)ResProperty.PROPERTY_DIAMOND_BLUE:
                    return user.Diaminds_Blue;
                case (int)ResProperty.PROPERTY_ESSENCE:
                    return user.Essence;
                case (int)ResProperty.PROPERTY_DENOUNCE:
                    return user.Denounce;
                case (int)ResProperty.PROPERTY_PETSOUL:
                    return user.PetSoul;
                case (int)ResProperty.PROPERTY_WORDSSOUL:
                    return user.WordsSoul;
                case (int)ResProperty.PROPERTY_STAMINA:
                    return user.Stamina;
            }
            Debuger.Log("no resource of type " + type);
            return 0;
        }

        /// <summary>
        /// The head icon of a career.
        /// </summary>
        public static string GetHeadIcon(int career)
        {
            switch (career)
            {
                case (int)Career.POLICY:
                    return "headhou";
                case (int)Career.CHU:
                    return "headhu";
                case (int)Career.TU:
                    return "headtu";
                case (int)Career.GHOST:
                    return "headniu";
            }
            return string.Empty;
        }

        /// <summary>
        /// The league that a cup count falls in (internal, as the league table is).
        /// </summary>
        internal static s_league_info.s_league_info_data GetLeagueInfo(int cups)
        {
            int count = s_league_info.GetDataCount();
            for (int i = 1; i <= count; i++)
            {
                s_league_info.s_league_info_data data = s_league_info.GetDataById(i);
                if (data != null && cups >= data.integralMin && cups <= data.integralMax)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// The view of a title that is drawn from a prefab (its describe2), found by the title's
        /// type and condition, e.g. type 2 and rank 1.
        /// </summary>
        public static string GetTitleUIPrefabByTypeAndCondition(int type, int condition)
        {
            List<s_title_info.s_title_info_data> rows = s_title_info.GetDataByQuery(new string[] { "type", "condition" }, new string[] { "==", "==" }, new string[] { type.ToString(), condition.ToString() });
            if (rows.Count == 0)
            {
                return string.Empty;
            }
            return rows[0].describe2;
        }

        /// <summary>
        /// The text with every word of s_filter_info masked by as many '*'.
        /// </summary>
        public static string TextFilter(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            s_filter_info.LoadAllData();
            foreach (s_filter_info.s_filter_info_data data in s_filter_info.dataMap.Values)
            {
                if (!string.IsNullOrEmpty(data.filter) && text.Contains(data.filter))
                {
                    text = text.Replace(data.filter, new string('*', data.filter.Length));
                }
            }
            return text;
        }

        private static bool IsItem(int type)
        {
            return type == 5 || type == 13;
        }

        private static int ClampQuality(int quality)
        {
            return quality >= 1 && quality <= 6 ? quality : 1;
        }

        private static s_resources_info.s_resources_info_data GetResource(int type, int id)
        {
            List<s_resources_info.s_resources_info_data> rows = s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { type.ToString() });
            if (rows.Count == 0 && id > 0)
            {
                // A generic resource packet names the resource by its id.
                rows = s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { id.ToString() });
            }
            return rows.Count > 0 ? rows[0] : null;
        }
    }
}
