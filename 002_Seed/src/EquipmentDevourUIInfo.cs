/*
 * Holds plain data records. Tag carries the name, icon, background, type id, level and a name
 * list. ResItem carries selection, icon, background, count text and two flags. Attribute carries
 * an icon, two value strings, a number and an active flag. String fields start empty rather than
 * null, and typeId starts at -1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Seed;

public class EquipmentDevourUIInfo {
    public class Tag
    {
        public string itemName = string.Empty;
        public string itemIcon = string.Empty;
        public string itemBg = string.Empty;
        public int typeId = -1;
        public int strengthLv;
        public List<string> devourNameList = new List<string>();
    }

    public class ResItem
    {
        public bool isSelect;
        public string itemIcon = string.Empty;
        public string itemBg = string.Empty;
        public string numb = string.Empty;
        public bool isFragment;
        public bool isUp;
    }

    public class Attribute
    {
        public string icon = string.Empty;
        public string actValue = string.Empty;
        public string unActValue = string.Empty;
        public int numb;
        public bool isActive;
    }
}
