/*
 * Static game-logic helpers over the player's saved equipment: they build Equipment, BuyProp,
 * ExpCard and UpgradePart records, compute weapon and armor stats from per-index formulas, and run
 * the buy, unlock, selection and upgrade flows. Most methods read or write the lists in
 * SystemManager.GetPlayerData() and end with SystemManager.UpdatePlayerData or UpdateEquipments to
 * persist the change. Table lookups index GameConst arrays by equipment.index and a fixed column
 * per field. The upgrade flows share two static fields: the equipment being upgraded and the
 * latest completion callback. Each upgraded item is rebuilt with NewWeapon or NewArmor and written
 * back into the player lists through UpdateEquipment.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentManager : MonoBehaviour
{
    /// <summary>
    /// Callback for the latest UpgradeLevel or UpgradeQuality call. Each of those calls overwrites
    /// it, so only one caller is notified at a time.
    /// </summary>
    private static OnUpgradeFinish onUpgradeFinish = null;
    /// <summary>
    /// Equipment targeted by the upgrade flows. Selected sets it under SelectionType.All,
    /// UpdateEquipment overwrites it, and GetUpgradeEquipment falls back to the main weapon while
    /// it is null.
    /// </summary>
    private static Equipment updateEquipment = null;

    /// <summary>
    /// Builds a weapon record. The type is not passed in: it comes from column 1 of
    /// GameConst.weaponData for this index, so the same index always yields the same weapon
    /// category.
    /// </summary>
    public static Equipment NewWeapon(int index, int quality, int level, int exp, bool isGot, bool isUnlock, bool isShowUnlock)
    {
        Equipment weapon = new Equipment();
        weapon.type = GameTools.String2Int(GameConst.weaponData[index, 1]);
        weapon.index = index;
        weapon.quality = quality;
        weapon.level = level;
        weapon.exp = exp;
        weapon.isGot = isGot;
        weapon.isUnlock = isUnlock;
        weapon.isShowUnlock = isShowUnlock;
        return weapon;
    }

    /// <summary>
    /// Convenience overload that reads index and level from the record. The same pattern is used
    /// for the critical-hit, reload and accuracy getters below.
    /// </summary>
    public static float GetWeaponDamage(Equipment weapon)
    {
        return GetWeaponDamage(weapon.index, weapon.level);
    }
    /// <summary>
    /// Damage is a linear formula per weapon: a base plus a per-level step. For example,
    /// Weapon24_HuangLong at level 10 gives 3550 + 10 * 35 = 3900. An index that matches no case
    /// falls through to 0.
    /// </summary>
    public static float GetWeaponDamage(int index, int level)
    {
        switch ((WeaponType)index)
        {
            #region damage
            case WeaponType.Weapon0_M4:
                return 100 + level * 1;
            case WeaponType.Weapon1_AK47:
                return 100 + level * 1;
            case WeaponType.Weapon2_BaoFeng:
                return 150 + level * 2;
            case WeaponType.Weapon12_ShaLuZhiShou:
                return 540 + level * 3;
            case WeaponType.Weapon15_HuoShe:
                return 726 + level * 5;
            case WeaponType.Weapon5_ZiDanFengBao:
                return 208 + level * 3;
            case WeaponType.Weapon4_SiShen:
                return 310 + level * 3;
            case WeaponType.Weapon16_JuRenZhiNu:
                return 686 + level * 5;
            case WeaponType.Weapon17_SiWangZhiLun:
                return 700 + level * 5;
            case WeaponType.Weapon20_YingYan:
                return 600 + level * 5;
            case WeaponType.Weapon22_ShenSheShou:
                return 1500 + level * 15;
            case WeaponType.Weapon23_SiGuang:
                return 2250 + level * 20;
            case WeaponType.Weapon24_HuangLong:
                return 3550 + level * 35;
            case WeaponType.Weapon3_M4Gold:
                return 154 + level * 2;
            case WeaponType.Weapon21_AnShaZhe:
                return 900 + level * 9;
            case WeaponType.Weapon9_HuiMieZhe:
                return 235 + level * 2;
            case WeaponType.Weapon6_KuangBao:
                return 296 + level * 3;
            case WeaponType.Weapon7_M16:
                return 315 + level * 3;
            case WeaponType.Weapon8_DuFeng:
                return 306 + level * 3;
            case WeaponType.Weapon10_XueShi:
                return 298 + level * 3;
            case WeaponType.Weapon11_X90:
                return 512 + level * 3;
            case WeaponType.Weapon13_ShaMoZhiWang:
                return 504 + level * 3;
            case WeaponType.Weapon14_LieYing:
                return 535 + level * 3;
            case WeaponType.Weapon18_YanJingShe:
                return 734 + level * 5;
            case WeaponType.Weapon19_TaiTan:
                return 717 + level * 5;
            #endregion
        }
        return 0;
    }

    public static float GetSpreadDelayTime()
    {
        return GameConst.WEAPON_SPREAD_DELAY_TIME;
    }
    public static float GetWeaponCriticleHit(Equipment weapon)
    {
        return GetWeaponCriticleHit(weapon.index, weapon.level);
    }
    /// <summary>
    /// Critical-hit chance as a percentage, later rolled by IsCriticalHit. For example, Weapon0_M4
    /// at level 10 gives 4 + 10 * 0.1 = 5. An unknown index returns 0.
    /// </summary>
    public static float GetWeaponCriticleHit(int index, int level)
    {
        switch ((WeaponType)index)
        {
            #region cirtitleHit
            case WeaponType.Weapon0_M4:
                return 4 + level * 0.1f;
            case WeaponType.Weapon1_AK47:
                return 5.8f + level * 0.2f;
            case WeaponType.Weapon2_BaoFeng:
                return 4.2f + level * 0.1f;
            case WeaponType.Weapon12_ShaLuZhiShou:
                return 16 + level * 0.2f;
            case WeaponType.Weapon15_HuoShe:
                return 26.5f + level * 0.2f;
            case WeaponType.Weapon5_ZiDanFengBao:
                return 10 + level * 0.1f;
            case WeaponType.Weapon4_SiShen:
                return 6.4f + level * 0.2f;
            case WeaponType.Weapon16_JuRenZhiNu:
                return 12 + level * 0.2f;
            case WeaponType.Weapon17_SiWangZhiLun:
                return 5.5f + level * 0.1f;
            case WeaponType.Weapon20_YingYan:
                return 7.4f + level * 0.1f;
            case WeaponType.Weapon22_ShenSheShou:
                return 15f + level * 0.1f;
            case WeaponType.Weapon23_SiGuang:
                return 12.4f + level * 0.1f;
            case WeaponType.Weapon24_HuangLong:
                return 14.2f + level * 0.2f;
            case WeaponType.Weapon3_M4Gold:
                return 3.6f + level * 0.1f;
            case WeaponType.Weapon21_AnShaZhe:
                return 8f + level * 0.1f;
            case WeaponType.Weapon9_HuiMieZhe:
                return 4f + level * 0.1f;
            case WeaponType.Weapon6_KuangBao:
                return 3.8f + level * 0.1f;
            case WeaponType.Weapon7_M16:
                return 5f + level * 0.1f;
            case WeaponType.Weapon8_DuFeng:
                return 7.2f + level * 0.1f;
            case WeaponType.Weapon10_XueShi:
                return 9.8f + level * 0.2f;
            case WeaponType.Weapon11_X90:
                return 13.5f + level * 0.2f;
            case WeaponType.Weapon13_ShaMoZhiWang:
                return 13.5f + level * 0.2f;
            case WeaponType.Weapon14_LieYing:
                return 8.5f + level * 0.2f;
            case WeaponType.Weapon18_YanJingShe:
                return 4.8f + level * 0.2f;
            case WeaponType.Weapon19_TaiTan:
                return 8.5f + level * 0.2f;
             #endregion
        }
        return 0;
    }

    public static float GetWeaponReloadTime(Equipment weapon)
    {
        return GetWeaponReloadTime(weapon.index, weapon.level);
    }
    /// <summary>
    /// Reload seconds fall as the level rises, but level / 2 and level / 3 are integer divisions,
    /// so the time drops in steps. Weapon0_M4 stays at 2.6 for levels 0 to 2, and level 5 gives 2.6
    /// - 1 * 0.01 = 2.59. An unknown index returns 0.
    /// </summary>
    public static float GetWeaponReloadTime(int index, int level)
    {
        switch ((WeaponType)index)
        {
            #region reloadTime
            case WeaponType.Weapon0_M4:
                return 2.6f - level / 3 * 0.01f;
            case WeaponType.Weapon1_AK47:
                return 2.6f - level / 3 * 0.01f;
            case WeaponType.Weapon2_BaoFeng:
                return 2.5f - level / 3 * 0.01f;
            case WeaponType.Weapon12_ShaLuZhiShou:
                return 3f - level / 3 * 0.01f;
            case WeaponType.Weapon15_HuoShe:
                return 3f - level / 3 * 0.01f;
            case WeaponType.Weapon5_ZiDanFengBao:
                return 4.6f - level / 3 * 0.01f;
            case WeaponType.Weapon4_SiShen:
                return 4.6f - level / 2 * 0.01f;
            case WeaponType.Weapon16_JuRenZhiNu:
                return 5.4f - level / 2 * 0.02f;
            case WeaponType.Weapon17_SiWangZhiLun:
                return 4.6f - level / 2 * 0.01f;
            case WeaponType.Weapon20_YingYan:
                return 3.2f - level / 3 * 0.02f;
            case WeaponType.Weapon22_ShenSheShou:
                return 4f - level / 2 * 0.02f;
            case WeaponType.Weapon23_SiGuang:
                return 3.8f - level / 2 * 0.02f;
            case WeaponType.Weapon24_HuangLong:
                return 2.8f - level / 2 * 0.02f;
            case WeaponType.Weapon3_M4Gold:
                return 2.2f - level / 3 * 0.01f;
            case WeaponType.Weapon21_AnShaZhe:
                return 3.5f - level / 2 * 0.02f;
            case WeaponType.Weapon9_HuiMieZhe:
                return 3f - level / 3 * 0.01f;
            case WeaponType.Weapon6_KuangBao:
                return 4.2f - level / 3 * 0.01f;
            case WeaponType.Weapon7_M16:
                return 2.5f - level / 3 * 0.01f;
            case WeaponType.Weapon8_DuFeng:
                return 2.8f - level / 3 * 0.01f;
            case WeaponType.Weapon10_XueShi:
                return 5f - level / 2 * 0.01f;
            case WeaponType.Weapon11_X90:
                return 4.4f - level / 2 * 0.01f;
            case WeaponType.Weapon13_ShaMoZhiWang:
                return 5f - level / 2 * 0.01f;
            case WeaponType.Weapon14_LieYing:
                return 2.4f - level / 3 * 0.01f;
            case WeaponType.Weapon18_YanJingShe:
                return 5f - level / 2 * 0.01f;
            case WeaponType.Weapon19_TaiTan:
                return 4.4f - level / 2 * 0.01f;
            #endregion
        }
        return 0;
    }

    public static float GetWeaponAccurateMax(Equipment weapon)
    {
        return GetWeaponAccurateMax(weapon.index, weapon.level);
    }
    public static float GetWeaponAccurateMax(int index, int level)
    {
        // Overwriting level makes the result depend only on the index. The level argument and the
        // Equipment overload's level have no effect here.
        level = 1;//疲软
        float accurate = 0f;
        // An index with no case leaves accurate at 0, which GetWeaponSpread turns into the widest
        // spread, 100.
        switch ((WeaponType)index)
        {
            #region accurateMax
            case WeaponType.Weapon0_M4:
                accurate = 800 * level;
                break;
            case WeaponType.Weapon1_AK47:
                accurate = 830 * level;
                break;
            case WeaponType.Weapon2_BaoFeng:
                accurate = 850 * level;
                break;
            case WeaponType.Weapon12_ShaLuZhiShou:
                accurate = 850 * level;
                break;
            case WeaponType.Weapon15_HuoShe:
                accurate = 860 * level;
                break;
            case WeaponType.Weapon5_ZiDanFengBao:
                accurate = 720 * level;
                break;
            case WeaponType.Weapon4_SiShen:
                accurate = 700 * level;
                break;
            case WeaponType.Weapon16_JuRenZhiNu:
                accurate = 720 * level;
                break;
            case WeaponType.Weapon17_SiWangZhiLun:
                accurate = 750 * level;
                break;
            case WeaponType.Weapon20_YingYan:
                accurate = 1000 * level;
                break;
            case WeaponType.Weapon22_ShenSheShou:
                accurate = 1000 * level;
                break;
            case WeaponType.Weapon23_SiGuang:
                accurate = 1000 * level;
                break;
            case WeaponType.Weapon24_HuangLong:
                accurate = 1000 * level;
                break;
            case WeaponType.Weapon3_M4Gold:
                accurate = 800 * level;
                break;
            case WeaponType.Weapon21_AnShaZhe:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon9_HuiMieZhe:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon6_KuangBao:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon7_M16:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon8_DuFeng:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon10_XueShi:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon11_X90:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon13_ShaMoZhiWang:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon14_LieYing:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon18_YanJingShe:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon19_TaiTan:
                accurate = 900 * level;
                break;
            #endregion
        }
        return accurate;
    }

    public static float GetWeaponAccurateMin(Equipment weapon)
    {
        return GetWeaponAccurateMin(weapon.index, weapon.level);
    }
    public static float GetWeaponAccurateMin(int index, int level)
    {
        // As in GetWeaponAccurateMax, the level argument is replaced by 1, so each weapon has one
        // fixed minimum accuracy.
        level = 1;//疲软
        float accurate = 0f;
        switch ((WeaponType)index)
        {
            #region AccurateMin
            case WeaponType.Weapon0_M4:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon1_AK47:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon2_BaoFeng:
                accurate = 950 * level;
                break;
            case WeaponType.Weapon12_ShaLuZhiShou:
                accurate = 950 * level;
                break;
            case WeaponType.Weapon15_HuoShe:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon5_ZiDanFengBao:
                accurate = 850 * level;
                break;
            case WeaponType.Weapon4_SiShen:
                accurate = 850 * level;
                break;
            case WeaponType.Weapon16_JuRenZhiNu:
                accurate = 850 * level;
                break;
            case WeaponType.Weapon17_SiWangZhiLun:
                accurate = 800 * level;
                break;
            case WeaponType.Weapon20_YingYan:
                accurate = 1000 * level;
                break;
            case WeaponType.Weapon22_ShenSheShou:
                accurate = 1000 * level;
                break;
            case WeaponType.Weapon23_SiGuang:
                accurate = 1000 * level;
                break;
            case WeaponType.Weapon24_HuangLong:
                accurate = 1000 * level;
                break;
            case WeaponType.Weapon3_M4Gold:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon21_AnShaZhe:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon9_HuiMieZhe:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon6_KuangBao:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon7_M16:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon8_DuFeng:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon10_XueShi:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon11_X90:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon13_ShaMoZhiWang:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon14_LieYing:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon18_YanJingShe:
                accurate = 900 * level;
                break;
            case WeaponType.Weapon19_TaiTan:
                accurate = 900 * level;
                break;
            #endregion
        }
        return accurate;
    }

    /// <summary>
    /// Maps an accuracy on a 0 to 1000 scale to a spread value. For example, 800 gives (200 / 12.5)
    /// + 20 = 36, 900 gives 28 and 1000 gives the floor of 20. Accuracy above 1000 would push the
    /// result below 20.
    /// </summary>
    public static float GetWeaponSpread(float accurate)
    {
        float spread = ((1000f - accurate) / 12.5f) + 20f;
        return spread;
    }

    public static int GetWeaponScore(Equipment weapon)
    {
         return GetWeaponScore(weapon.index, weapon.level);
    }
    /// <summary>
    /// Combines the three stats into one rating, with a shorter reload scoring higher. For
    /// Weapon0_M4 at level 0: 100 * 10 + 4 * 100 + (8 - 2.6) * 100 = 1000 + 400 + 540 = 1940,
    /// before GameTools.Float2Int converts it.
    /// </summary>
    public static int GetWeaponScore(int index, int level)
    {
        float score = GetWeaponDamage(index, level) * 10 + GetWeaponCriticleHit(index, level) * 100 + (8 - GetWeaponReloadTime(index, level)) * 100;
        return GameTools.Float2Int(score);
    }

    /// <summary>
    /// Mirrors NewWeapon, but the type is always EquipmentType.Armor, so UpdateEquipment matches
    /// armor entries by that type plus index.
    /// </summary>
    public static Equipment NewArmor(int index, int quality, int level, int exp, bool isGot, bool isUnlock, bool isShowUnlock)
    {
        Equipment armor = new Equipment();
        armor.type = (int)EquipmentType.Armor;
        armor.index = index;
        armor.quality = quality;
        armor.level = level;
        armor.exp = exp;
        armor.isGot = isGot;
        armor.isUnlock = isUnlock;
        armor.isShowUnlock = isShowUnlock;
        return armor;
    }

    public static float GetArmorHP(Equipment armor)
    {
        return GetArmorHP(armor.index, armor.level);
    }
    /// <summary>
    /// Armor HP is a base plus a per-level step for armor indices 0 to 4. For example, index 2 at
    /// level 10 gives 325 + 150 = 475. Any other index returns 0.
    /// </summary>
    public static float GetArmorHP(int index, int level)
    {
        switch (index)
        {
            case 0://军用
                return 100 + level * 10;
            case 1://短袖
                return 200 + level * 5;
            case 2://消防
                return 325 + level * 15;
            case 3://盔甲
                return 1050 + level * 20;
            case 4://X战警
                return 2000 + level * 35;
        }
        return 0;
    }

    /// <summary>
    /// Props start unlocked with a count of 0. Quality, level and the owned flags are not set here.
    /// </summary>
    public static Equipment NewProp(int index)
    {
        Equipment prop = new Equipment();
        prop.type = (int)EquipmentType.Prop;
        prop.index = index;
        prop.count = 0;
        prop.isUnlock = true;
        return prop;
    }

    /// <summary>
    /// Reads five columns of the row for this index: type, count, price, currency type and model
    /// name. int.Parse throws a FormatException if a numeric column does not parse, unlike the
    /// GameTools.String2Int conversions used elsewhere.
    /// </summary>
    public static BuyProp NewBuyProp(int index)
    {
        BuyProp prop = new BuyProp();
        prop.type = int.Parse(GameConst.buyPropData[index, 0]);
        prop.count = int.Parse(GameConst.buyPropData[index, 1]);
        prop.price = int.Parse(GameConst.buyPropData[index, 2]);
        prop.currencyType = int.Parse(GameConst.buyPropData[index, 3]);
        prop.modelName = GameConst.buyPropData[index, 4];
        return prop;
    }

    /// <summary>
    /// Only the first entry whose index matches decides the answer. It must be both bought (isGot)
    /// and unlocked. When no entry matches, the result is false.
    /// </summary>
    public static bool IsHadWeapon(int index)
    {
        List<Equipment> weapons = SystemManager.GetPlayerData().weapons;
        for (int i = 0; i < weapons.Count; i++)
        {
            if (index == weapons[i].index)
                return weapons[i].isGot && weapons[i].isUnlock;
        }
        return false;
    }

    public static bool IsHadArmor(int index)
    {
        List<Equipment> armors = SystemManager.GetPlayerData().armors;
        for (int i = 0; i < armors.Count; i++)
        {
            if (index == armors[i].index)
                return armors[i].isGot && armors[i].isUnlock;
        }
        return false;
    }

    /// <summary>
    /// Indexes the props list directly by the enum value, so the list must hold one prop per
    /// PropType in enum order.
    /// </summary>
    public static Equipment GetProp(PropType index)
    {
        return SystemManager.GetPlayerData().props[(int)index];
    }

    /// <summary>
    /// GameConst.selectionType decides what a tap does. Under All it only records the upgrade
    /// target. Under the weapon modes it rejects armor, and it rejects the weapon already in the
    /// other slot, compared by reference, so one weapon cannot fill both slots. Under Armor it
    /// accepts only armor.
    /// </summary>
    public static void Selected(Equipment equipment)
    {
        switch (GameConst.selectionType)
        {
            case SelectionType.All:
                updateEquipment = equipment;
                break;
            case SelectionType.MainWeapon:
                // An early return here also skips the UpdatePlayerData call at the end, so
                // rejected selections save nothing.
                if (equipment.type == (int)EquipmentType.Armor || equipment == GetDeputyWeapon()) 
                    return;
                // The slot stores equipment.index, and GetMainWeapon reads
                // weapons[mainWeaponIndex], so this relies on each weapon's index matching its
                // list position.
                SetMainWeapon(equipment.index);
                ShowModelManager.UpdateWeapon();
                break;
            case SelectionType.DeputyWeapon:
                if (equipment.type == (int)EquipmentType.Armor || equipment == GetMainWeapon()) 
                    return;
                SetDeputyWeapon(equipment.index);
                break;
            case SelectionType.Armor:
                if (equipment.type != (int)EquipmentType.Armor) 
                    return;
                SetArmor(equipment.index);
                break;
        }
        // Reached by every accepted selection, including SelectionType.All, which changes only the
        // static field.
        SystemManager.UpdatePlayerData();
    }

    public static void Buy(Equipment equipment)
    {
        //check currency isEnough
        if (!SystemManager.IsCurrencyEnough(GetPrice(equipment), isGemItem(equipment)))
            return;
        // The currency check above returns quietly when funds are short. Below, props stack one
        // unit in the inventory plus a hint, and everything else is marked as owned.
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.Prop:
                PropManager.AddProp((PropType)equipment.index, 1);
                switch ((PropType)equipment.index)
                {
                    case PropType.Grenade:
                        SystemManager.AddHint(HintType.Grenade, 1);
                        break;
                    case PropType.Blood:
                        SystemManager.AddHint(HintType.Blood, 1);
                        break;
                    case PropType.Support:
                        SystemManager.AddHint(HintType.Support, 1);
                        break;
                }
                UIManager.ShowMessageHint();
                break;
            default:
                equipment.isGot = true;
                SystemManager.AddHint(equipment);
                UIManager.ShowMessageHint();
                break;
        }
        // Only the three weapon categories count toward the weapon mission. Armor and props do
        // not.
        if (equipment.type == (int)EquipmentType.LightWeapon || equipment.type == (int)EquipmentType.HeavyWeapon || equipment.type == (int)EquipmentType.Sniper)
        {
            MissionManager.Check(MissionType.GetWeapon, 1);
        }
        // Sends the model name to the analytics wrapper before the equipment lists are saved.
        UmengManager.BuyEvent(GetModelName(equipment));
        SystemManager.UpdateEquipments();
    }

    /// <summary>
    /// A bundled purchase: the whole prop.count goes into the inventory and into the hint. The
    /// currency comes from the row's currency type rather than from isGemItem.
    /// </summary>
    public static void BuyReadyProp(BuyProp prop)
    {
        if (!SystemManager.IsCurrencyEnough(prop.price, prop.currencyType == (int)UnitType.Gem))
            return;
        PropManager.AddProp((PropType)prop.type, prop.count);
        switch ((PropType)prop.type)
        {
            case PropType.Grenade:
                SystemManager.AddHint(HintType.Grenade, prop.count);
                break;
            case PropType.Blood:
                SystemManager.AddHint(HintType.Blood, prop.count);
                break;
            case PropType.Support:
                SystemManager.AddHint(HintType.Support, prop.count);
                break;
        }
        UIManager.ShowMessageHint();
        UmengManager.BuyEvent(prop.modelName);
        SystemManager.UpdateEquipments();
    }

    public static bool IsCriticalHit(float criticalHit)
    {
        // Random.Range with int arguments excludes the upper bound, so the roll runs 0 to 99 and a
        // chance of c hits on c rolls in 100.
        int random = Random.Range(0, 100);
        // criticalHit is a percentage. For example, a chance of 4 is true only when the roll is 0,
        // 1, 2 or 3.
        int criticalHitPercent = GameTools.Float2Int(criticalHit);
        if (random < criticalHitPercent)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Indexes by list position. Callers pass a weapon index, so the positions and indices must
    /// line up.
    /// </summary>
    public static Equipment GetWeapon(int index)
    {
        PlayerData data = SystemManager.GetPlayerData();
        return data.weapons[index];
    }

    /// <summary>
    /// Searches weapons first and then armors, and the first model-name match wins. When neither
    /// list has the name, the result is null.
    /// </summary>
    public static Equipment GetEquipment(string modelName)
    {
        List<Equipment> weapons = SystemManager.GetPlayerData().weapons;
        List<Equipment> armors = SystemManager.GetPlayerData().armors;
        for (int i = 0; i < weapons.Count; i++)
        {
            if (GetModelName(weapons[i]) == modelName)
                return weapons[i];
        }
        for (int i = 0; i < armors.Count; i++)
        {
            if (GetModelName(armors[i]) == modelName)
                return armors[i];
        }
        return null;
    }

    /// <summary>
    /// Dereferences the lookup result directly, so modelName is expected to belong to a weapon or
    /// armor in the player data.
    /// </summary>
    public static bool IsHadEquipment(string modelName)
    {
        Equipment equipment = GetEquipment(modelName);
        return equipment.isGot && equipment.isUnlock;
    }

    public static Equipment GetUpgradeEquipment()
    {
        // Lazy default: with no explicit selection, upgrades apply to the currently equipped main
        // weapon.
        if (updateEquipment == null)
            updateEquipment = GetMainWeapon();
        return updateEquipment;
    }

    /// <summary>
    /// Replaces the stored list entry that has the same type and index with the given object,
    /// checking weapons before armors. This is needed because the upgrade flows build a fresh
    /// Equipment, and without this step the player lists would keep the old record. If nothing
    /// matches, only the static target changes.
    /// </summary>
    public static void UpdateEquipment(Equipment equipment)
    {
        updateEquipment = equipment;
        List<Equipment> weapons = SystemManager.GetPlayerData().weapons;
        List<Equipment> armors = SystemManager.GetPlayerData().armors;
        for (int i = 0; i < weapons.Count; i++)
        {
            // Matching needs both type and index, because a weapon and an armor can share the same
            // index number.
            if (updateEquipment.type == weapons[i].type && updateEquipment.index == weapons[i].index)
            {
                weapons[i] = updateEquipment;
                return;
            }
        }
        for (int i = 0; i < armors.Count; i++)
        {
            if (updateEquipment.type == armors[i].type && updateEquipment.index == armors[i].index)
            {
                armors[i] = updateEquipment;
                return;
            }
        }
    }

    public static void SetMainWeapon(int weaponIndex)
    {
        SystemManager.GetPlayerData().mainWeaponIndex = weaponIndex;
    }

    /// <summary>
    /// Throws if mainWeaponIndex is outside the weapons list. The same holds for the deputy and
    /// armor getters below.
    /// </summary>
    public static Equipment GetMainWeapon()
    {
        PlayerData data = SystemManager.GetPlayerData();
        return data.weapons[data.mainWeaponIndex];
    }

    public static void SetDeputyWeapon(int weaponIndex)
    {
        SystemManager.GetPlayerData().deputyWeaponIndex = weaponIndex;
    }

    public static Equipment GetDeputyWeapon()
    {
        PlayerData data = SystemManager.GetPlayerData();
        return data.weapons[data.deputyWeaponIndex];
    }

    public static void SetArmor(int armorIndex)
    {
        SystemManager.GetPlayerData().armorIndex = armorIndex;
    }

    public static Equipment GetMainArmor()
    {
        PlayerData data = SystemManager.GetPlayerData();
        return data.armors[data.armorIndex];
    }
    public static Equipment GetArmor(int index)
    {
        PlayerData data = SystemManager.GetPlayerData();
        return data.armors[index];
    }

    /// <summary>
    /// Appends count new cards of one type and then saves once. A count of zero or less adds
    /// nothing but still saves.
    /// </summary>
    public static void AddExpCard(ExpCardType type, int count)
    {
        for (int i = 0; i < count; i ++)
        {
            SystemManager.GetPlayerData().expCards.Add(NewExpCard((int)type));
        }
        SystemManager.UpdatePlayerData();
        
    }

    /// <summary>
    /// Row 0 of GameConst.expCardData holds the experience per card type. Row 1 holds the coin cost
    /// that GetUpgradePrice sums.
    /// </summary>
    public static ExpCard NewExpCard(int type)
    {
        ExpCard card = new ExpCard();
        card.type = type;
        card.exp = GameConst.expCardData[0][type];
        return card;
    }

    /// <summary>
    /// Builds a temporary list only to count how many owned cards have the given type.
    /// </summary>
    public static int GetExpCardCount(ExpCardType type)
    {
        List<ExpCard> cards = SystemManager.GetPlayerData().expCards;
        List<ExpCard> finds = new List<ExpCard>();
        for (int i = 0; i < cards.Count; i ++)
        {
            if (cards[i].type == (int)type)
                finds.Add(cards[i]);
        }
        return finds.Count;
    }

    /// <summary>
    /// Total coin cost of the cards currently chosen for an upgrade. An empty selection costs 0.
    /// </summary>
    public static int GetUpgradePrice()
    {
        List<ExpCard> cards = SystemManager.GetPlayerData().upgradeExpCards;
        int price = 0;
        for (int i = 0; i < cards.Count; i++)
        {
            price += GameConst.expCardData[1][cards[i].type];
        }
        return price;
    }

    /// <summary>
    /// Level upgrade pipeline: it checks the caps, the card selection and the coins, adds the exp
    /// from all selected cards, converts exp into levels, clamps at the quality cap, charges the
    /// coins, rebuilds and stores the record, then consumes the cards. Each failure path still
    /// invokes the callback with isFinish false.
    /// </summary>
    public static void UpgradeLevel(OnUpgradeFinish ouf)
    {
        onUpgradeFinish = null;
        onUpgradeFinish = ouf;
        List<ExpCard> cards = SystemManager.GetPlayerData().upgradeExpCards;
        Equipment equipment = GetUpgradeEquipment();
        // IsCanUpgrade is true when the equipment sits at its quality's level cap. Here that means
        // a quality upgrade is due, so levelling is refused. The top level, 59, is refused as well.
        if (IsCanUpgrade(equipment) || equipment.level >= GameConst.EQUIPMENT_LEVEL_MAX)
        {
            Debug.Log("Can't upgrade level");
            if (onUpgradeFinish != null)
                onUpgradeFinish(IsCanUpgrade(equipment), false);
            return;
        }
        // With no cards selected, nothing is charged and the callback reports failure.
        if (cards.Count <= 0)
        {
            if (onUpgradeFinish != null)
                onUpgradeFinish(IsCanUpgrade(equipment), false);
            return;
        }
        //currency is Enough?
        int price = GetUpgradePrice();
        // The coin total is checked before any exp is added, so a failed check leaves the
        // equipment unchanged.
        if (SystemManager.GetCoinCount() < price)
        {
            UIManager.ShowMessageFly("金币不足");
            if (onUpgradeFinish != null)
                onUpgradeFinish(IsCanUpgrade(equipment), false);
            return;
        }
        // For example, two selected cards worth 300 and 200 exp add 500 to the stored exp.
        int addExp = 0;
        for (int i = 0; i < cards.Count; i++)
        {
            addExp += cards[i].exp;
        }
        equipment.exp += addExp;
        int upgradeCount = 0;
        // The loop condition never stops the loop on its own; the break ends it at the first level
        // whose cost exceeds the remaining exp. For example, from level 0 with 500 exp: level 1
        // costs 140, leaving 360; level 2 costs 280, leaving 80; level 3 costs 420, so it stops
        // with two level-ups and 80 exp left.
        for (int i = equipment.level; i < i + 1; i++)
        {
            if (equipment.exp >= GetExpValue(i + 1))
            {
                upgradeCount ++;
                equipment.exp -= GetExpValue(i + 1);
            }
            else
                break;
        }
        // Levels gained beyond the quality cap are cut back here, and the leftover exp is
        // discarded. For quality 0, a result above UPGRADE_LEVEL_WHITE becomes exactly that cap
        // with 0 exp, and IsCanUpgrade then reports that a quality upgrade is due.
        equipment.level += upgradeCount;
        if (equipment.quality == 0 && equipment.level > GameConst.UPGRADE_LEVEL_WHITE)
        {
            equipment.level = GameConst.UPGRADE_LEVEL_WHITE;
            equipment.exp = 0;
        }
        else if (equipment.quality == 1 && equipment.level > GameConst.UPGRADE_LEVEL_GREEN)
        {
            equipment.level = GameConst.UPGRADE_LEVEL_GREEN;
            equipment.exp = 0;
        }
        else if (equipment.quality == 2 && equipment.level > GameConst.UPGRADE_LEVEL_BLUE)
        {
            equipment.level = GameConst.UPGRADE_LEVEL_BLUE;
            equipment.exp = 0;
        }
        else if (equipment.quality == 3 && equipment.level >= GameConst.EQUIPMENT_LEVEL_MAX)
        {
            equipment.level = GameConst.EQUIPMENT_LEVEL_MAX;
            equipment.exp = 0;
        }

        // Coins are charged only after all checks have passed and the new level is known.
        SystemManager.MinusCoin(price);
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                // Rebuilding through NewWeapon copies the index, quality, level, exp and flags
                // into a new object and re-reads the type from weaponData. UpdateEquipment then
                // puts this new object into the player list.
                equipment = NewWeapon(equipment.index, equipment.quality, equipment.level, equipment.exp,
                    equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                MissionManager.Check(MissionType.UpgradeLevelWeapon, 1);
                break;
            case EquipmentType.Armor:
                equipment = NewArmor(equipment.index, equipment.quality, equipment.level, equipment.exp,
                    equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                MissionManager.Check(MissionType.UpgradeLevelArmor, 1);
                break;
        }
        UpdateEquipment(equipment);
        // Spent cards are removed from the owned inventory by reference, and then the selection
        // list is emptied.
        for (int i = 0; i < cards.Count; i++)
        {
            SystemManager.GetPlayerData().expCards.Remove(cards[i]);
        }
        cards.Clear();

        // The first argument tells the caller whether the item now sits at its quality's level cap
        // and needs a quality upgrade next.
        if (onUpgradeFinish != null)
            onUpgradeFinish(IsCanUpgrade(equipment), true);
        SystemManager.UpdateEquipments();
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this is true exactly when the level has reached the cap
    /// for quality 0, 1 or 2. Quality 3 and above never qualify.
    /// </summary>
    public static bool IsCanUpgrade(Equipment eqmt)
    {
        bool can = false;
        if (eqmt.level >= GameConst.UPGRADE_LEVEL_WHITE && eqmt.quality == 0 || eqmt.level >= GameConst.UPGRADE_LEVEL_GREEN && eqmt.quality == 1 || eqmt.level >= GameConst.UPGRADE_LEVEL_BLUE && eqmt.quality == 2)
            can = true;
        return can;
    }

    /// <summary>
    /// Exp needed to advance into the given level, in bands of ten levels. For example, level 9
    /// costs 1260, level 10 costs 2000, level 19 costs 9200, level 20 costs 10000, level 30 costs
    /// 18000, level 40 costs 32600 and level 50 costs 48400. A negative level returns 0.
    /// </summary>
    public static int GetExpValue(int level)
    {
        if (level >= 0 && level < 10)
            return 140 * level;
        else if (level >= 10 && level < 20)
            return 1200 + 800 * (level - 9);
        else if (level >= 20 && level < 30)
            return 1200 + 8000 * 1 + 800 * (level - 19);
        else if (level >= 30 && level < 40)
            return 16800 + 1200 * (level - 29);
        else if (level >= 40 && level < 50)
            return 31000 + 1600 * (level - 39);
        else if (level >= 50)
            return 46200 + 2200 * (level - 49);
        return 0;

    }
    /// <summary>
    /// if the select IsAccept return ture
    /// </summary>
    public static bool IsAcceptSelection(ExpCard expCard)
    {
        // Works as a toggle on the upgrade selection, comparing cards by reference. A card that is
        // already selected is removed and the result is false. Otherwise the card is added, unless
        // the selection already holds GameConst.EXP_CARD_COUNT cards.
        List<ExpCard> cards = SystemManager.GetPlayerData().upgradeExpCards;
        for (int i = 0; i < cards.Count; i ++)
        {
            if (expCard == cards[i])
            {
                // Removing inside the loop is harmless because the method returns right away.
                cards.Remove(expCard);
                return false;
            }
        }
        if (cards.Count >= GameConst.EXP_CARD_COUNT)
            return false;
        cards.Add(expCard);
        return true;
    }

    /// <summary>
    /// Clears the isSelect flag on the old selection, then selects the first EXP_CARD_COUNT owned
    /// cards in inventory order and replaces the selection list with them. Owned cards past that
    /// limit keep whatever isSelect value they had.
    /// </summary>
    public static void QuickAddExpCards()
    {
        List<ExpCard> have = SystemManager.GetPlayerData().expCards;
        List<ExpCard> exist = SystemManager.GetPlayerData().upgradeExpCards;
        List<ExpCard> news = new List<ExpCard>();

        for (int i = 0; i < exist.Count; i ++)
        {
            exist[i].isSelect = false;
        }
        for (int i = 0; i < have.Count; i++)
        {
            if (i >= GameConst.EXP_CARD_COUNT)
                break;
            have[i].isSelect = true;
            news.Add(have[i]);
        }
        SystemManager.GetPlayerData().upgradeExpCards = news;
    }

    public static UpgradePart NewPart(int type, int quality, int location, int count)
    {
        UpgradePart part = new UpgradePart();
        part.type = type;
        part.quality = quality;
        part.location = location;
        part.count = count;
        return part;
    }

    /// <summary>
    /// Picks the weapon or armor part list by part type, defaulting to weaponParts. Then it adds
    /// the count to every entry with the same type, quality and location. If no entry matches,
    /// nothing is added and no new entry is created.
    /// </summary>
    public static void AddPart(UpgradePart part)
    {
        List<UpgradePart> parts = SystemManager.GetPlayerData().weaponParts;
        switch ((PartType)part.type)
        {
            case PartType.Weapon:
                parts = SystemManager.GetPlayerData().weaponParts;
                break;
            case PartType.Armor:
                parts = SystemManager.GetPlayerData().armorParts;
                break;
        }
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i].type == part.type && parts[i].quality == part.quality && parts[i].location == part.location)
                parts[i].count += part.count;
        }
        SystemManager.UpdatePlayerData();


    }

    /// <summary>
    /// Quality upgrade: it requires the item to be at its level cap, enough coins, and at least
    /// GetUpgradeQualityPartsCount of every stored part that has the item's current quality. Then
    /// it deducts the parts and coins and raises the quality by one.
    /// </summary>
    public static void UpgradeQuality(OnUpgradeFinish ouf)
    {
        onUpgradeFinish = null;
        onUpgradeFinish = ouf;
        Equipment equipment = GetUpgradeEquipment();
        if (!IsCanUpgrade(equipment))
        {
            Debug.Log("Can't upgrade quality.");
            if (onUpgradeFinish != null)
                onUpgradeFinish(IsCanUpgrade(equipment), false);
            return;
        }
        if (SystemManager.GetCoinCount() < GetUpgradeQualityPrice(equipment))
        {
            UIManager.ShowMessageFly("金币不足");
            if (onUpgradeFinish != null)
                onUpgradeFinish(IsCanUpgrade(equipment), false);
            return;
        }
        // When no stored part has this quality, both part loops do nothing, so only coins are
        // required.
        List<UpgradePart> parts = GetParts(equipment);
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i].count < GetUpgradeQualityPartsCount(equipment))
            {
                Debug.Log("parts is not enough");
                if (onUpgradeFinish != null)
                    onUpgradeFinish(IsCanUpgrade(equipment), false);
                return;
            }
        }
        // Parts are deducted only after every part has passed the count check, so a shortfall
        // deducts nothing.
        for (int i = 0; i < parts.Count; i++)
        {
            parts[i].count -= GetUpgradeQualityPartsCount(equipment);
        }
        SystemManager.MinusCoin(GetUpgradeQualityPrice(equipment));
        // The level is kept as it is, so after this step IsCanUpgrade stays false until the next,
        // higher cap is reached.
        equipment.quality++;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                equipment = NewWeapon(equipment.index, equipment.quality, equipment.level, equipment.exp,
                    equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                MissionManager.Check(MissionType.UpgradeQualityWeapon, 1);
                break;
            case EquipmentType.Armor:
                equipment = NewArmor(equipment.index, equipment.quality, equipment.level, equipment.exp,
                    equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                break;
        }

        // The callback runs before UpdateEquipment, so at this point the player lists still hold
        // the pre-upgrade record.
        if (onUpgradeFinish != null)
            onUpgradeFinish(IsCanUpgrade(equipment), true);
        UpdateEquipment(equipment);
        SystemManager.UpdateEquipments();
    }

    /// <summary>
    /// Coin cost to leave each quality: 10000 from quality 0, 22500 from 1 and 37500 from 2. Any
    /// other quality costs 0.
    /// </summary>
    public static int GetUpgradeQualityPrice(Equipment equipment)
    {
        switch (equipment.quality)
        {
            case 0:
                return 10000;
            case 1:
                return 22500;
            case 2:
                return 37500;
        }
        return 0;
    }

    /// <summary>
    /// Pieces needed from each part of the current quality: 1, 3 or 5. Any other quality needs 0.
    /// </summary>
    static int GetUpgradeQualityPartsCount(Equipment equipment)
    {
        switch (equipment.quality)
        {
            case 0:
                return 1;
            case 1:
                return 3;
            case 2:
                return 5;
        }
        return 0;
    }

    /// <summary>
    /// Returns a new list that holds the stored part objects themselves, so changing their count
    /// changes the player data. Equipment types other than weapon or armor get an empty list.
    /// </summary>
    public static List<UpgradePart> GetParts(Equipment equipment)
    {
        List<UpgradePart> parts = new List<UpgradePart>();
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                parts = SystemManager.GetPlayerData().weaponParts;
                break;
            case EquipmentType.Armor:
                parts = SystemManager.GetPlayerData().armorParts;
                break;
        }
        List<UpgradePart> current = new List<UpgradePart>();
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i].quality == equipment.quality)
                current.Add(parts[i]);
        }
        return current;
    }

    /// <summary>
    /// Checks that every part has at least one piece, and only then takes one piece from each. A
    /// failed check deducts nothing.
    /// </summary>
    static bool IsPartsEnough(List<UpgradePart> parts)
    {
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i].count <= 0)
                return false;
        }
        for (int i = 0; i < parts.Count; i++)
        {
            parts[i].count--;
        }
        return true;
    }

    /// <summary>
    /// Any quality other than the four listed gets Color.white.
    /// </summary>
    public static Color GetQualityColor(EquipmentQuality quality)
    {
        switch (quality)
        {
            case EquipmentQuality.White:
                return new Color(0.7058824f, 0.7058824f, 0.7058824f);
            case EquipmentQuality.Green:
                return new Color(0.3137255f, 0.6862745f, 0.04313726f);
            case EquipmentQuality.Blue:
                return new Color(0.02745098f, 0.5529412f, 0.9960784f);
            case EquipmentQuality.Purple:
                return new Color(1f, 0.003921569f, 0.9137255f);
        }
        return Color.white;
    }

    /// <summary>
    /// Already unlocked items have no condition text. Weapons read column 8 of weaponData and
    /// armors read column 5 of armorData. Other types return an empty string.
    /// </summary>
    public static string GetUnlockCondition(Equipment equipment)
    {
        if (equipment.isUnlock)
            return string.Empty;
        string condition = string.Empty;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                condition = GameConst.weaponData[equipment.index, 8];
                break;
            case EquipmentType.Armor:
                condition = GameConst.armorData[equipment.index, 5];
                break;
        }
        return condition;
    }

    /// <summary>
    /// Evaluates the in-game unlock rules for items that are still locked. Weapon and armor cases
    /// not listed unlock at once.
    /// </summary>
    public static bool IsUnlock(Equipment equipment)
    {
        if (equipment.isUnlock)
            return true;
        bool isUnlock = false;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                
                switch ((WeaponType)equipment.index)
                {
                    // Weapon3_M4Gold, and Armor1_JingYong below, always evaluate to false here, so
                    // for them only Unlock or an isUnlock flag that is already set opens them.
                    case WeaponType.Weapon3_M4Gold:
                        isUnlock = false;
                        break;
                    case WeaponType.Weapon5_ZiDanFengBao:
                        isUnlock = SystemManager.GetPlayerData().pkWinCountIn5Days >= 5;
                 
                        break;
                    case WeaponType.Weapon6_KuangBao:
                        isUnlock = SystemManager.GetMapsStarCount() >= 163;
                        break;
                    case WeaponType.Weapon12_ShaLuZhiShou:
                        isUnlock = SystemManager.GetMapsStarCount() >= 188;
                        break;
                    case WeaponType.Weapon13_ShaMoZhiWang:
                        // With no rank data, a point value of 0 is used for the group lookup.
                        isUnlock = (PKManager.GetPKGroupType(GameConst.pkRank == null ? 0 : GameConst.pkRank.point) == PKGroup.Gold);
                        break;
                    case WeaponType.Weapon14_LieYing:
                        isUnlock = (SystemManager.GetPlayerData().waveCountInEndless >= 5 * 7);
                        break;
                    case WeaponType.Weapon18_YanJingShe:
                        isUnlock = (SystemManager.GetPlayerData().waveCountInEndless >= 5 * 10);
                        break;
                    case WeaponType.Weapon19_TaiTan:
                        isUnlock = (PKManager.GetPKGroupType(GameConst.pkRank == null ? 0 : GameConst.pkRank.point) == PKGroup.Platinum);
                        break;
                    default:
                        isUnlock = true;
                        break;
                }
                break;
            case EquipmentType.Armor:
                switch ((ArmorType)equipment.index)
                {
                    case ArmorType.Armor1_JingYong:
                        isUnlock = false;
                        break;
                    default:
                        isUnlock = true;
                        break;
                }
                break;
            case EquipmentType.Prop:
                isUnlock = true;
                break;
            case EquipmentType.Sale:
                isUnlock = true;
                break;
        }
        return isUnlock;
    }

    /// <summary>
    /// Paid unlock: the second argument to IsCurrencyEnough is true, the same value isGemItem gives
    /// gem items. On success the item is unlocked and the unlock message is marked as shown. One
    /// sniper, index 21, is marked as owned at the same time.
    /// </summary>
    public static void Unlock(Equipment equipment)
    {
        if (!SystemManager.IsCurrencyEnough(GetUnlockPrice(equipment), true))
            return;
        equipment.isUnlock = true;
        if (equipment.type == (int)EquipmentType.Sniper && equipment.index == 21)
        {
            equipment.isGot = true;
        }
        UIManager.ShowMessageUnlock(equipment);
        equipment.isShowUnlock = true;
        SystemManager.UpdateEquipments();
    }

    /// <summary>
    /// Finds the first weapon, or else the first armor, that IsUnlock accepts and whose unlock
    /// message has not been shown. It announces only that one item per call. The item also counts
    /// as owned only when its purchase price is 0.
    /// </summary>
    public static void CheckEquipmentUnlock()
    {
        Equipment eqmt = null;
        if (eqmt == null)
        {
            List<Equipment> weapons = SystemManager.GetPlayerData().weapons;
            for (int i = 0; i < weapons.Count; i++)
            {
                if (IsUnlock(weapons[i]) && !weapons[i].isShowUnlock)
                {
                    eqmt = weapons[i];
                    break;
                }
            }
        }
        if (eqmt == null)
        {
            List<Equipment> armors = SystemManager.GetPlayerData().armors;
            for (int i = 0; i < armors.Count; i++)
            {
                if (IsUnlock(armors[i]) && !armors[i].isShowUnlock)
                {
                    eqmt = armors[i];
                    break;
                }
            }
        }
        if (eqmt != null)
        {
            UIManager.ShowMessageUnlock(eqmt);
            eqmt.isShowUnlock = true;
            eqmt.isUnlock = true;
            eqmt.isGot = GetPrice(eqmt) == 0;
            UpdateEquipment(eqmt);
            SystemManager.UpdateEquipments();
        }
    }

    public static int GetWeaponCurrentScore()
    {
        return GetWeaponScore(GetMainWeapon());
    }

    /// <summary>
    /// The cast truncates the armor HP toward zero to give the score.
    /// </summary>
    public static int GetArmorCurrentScore()
    {
        return (int)GetArmorHP(GetMainArmor());
    }

    //one key uplevel and upquality
    public static void UpgradeLevelAndQualityToMax(OnUpgradeLevelAndQualityToMaxFinish onFinish)
    {
        Equipment equipment = GetUpgradeEquipment();

        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                equipment = NewWeapon(equipment.index, 3, GameConst.EQUIPMENT_LEVEL_MAX, GetExpValue(GameConst.EQUIPMENT_LEVEL_MAX),
                    equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                MissionManager.Check(MissionType.UpgradeLevelWeapon, 1);
                break;
            case EquipmentType.Armor:
                equipment = NewArmor(equipment.index, 3, GameConst.EQUIPMENT_LEVEL_MAX, GetExpValue(GameConst.EQUIPMENT_LEVEL_MAX),
                    equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                MissionManager.Check(MissionType.UpgradeLevelArmor, 1);
                break;
        }
        UpdateEquipment(equipment);
        SystemManager.UpdateEquipments();
        // Reports the one-key sale to the analytics wrapper after the data is saved, then notifies
        // the caller.
        UmengManager.SaleEvent(SaleType.OneKeyMax);
        if (onFinish != null)
            onFinish();
    }

    public static string GetSpriteName(Equipment equipment)
    {
        return GetModelName(equipment);
    }

    /// <summary>
    /// Display names come from column 2 of weaponData and column 0 of armorData and props. Other
    /// types return an empty string.
    /// </summary>
    public static string GetShowName(Equipment equipment)
    {
        string msg = string.Empty;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.Armor:
                msg = GameConst.armorData[equipment.index, 0];
                break;
            case EquipmentType.Prop:
                msg = GameConst.props[equipment.index, 0];
                break;
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                msg = GameConst.weaponData[equipment.index, 2];
                break;
        }
        return msg;
    }

    /// <summary>
    /// The model name also serves as the sprite name and as the lookup key for GetEquipment and the
    /// buy analytics event.
    /// </summary>
    public static string GetModelName(Equipment equipment)
    {
        string msg = string.Empty;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.Armor:
                msg = GameConst.armorData[equipment.index, 1];
                break;
            case EquipmentType.Prop:
                msg = GameConst.props[equipment.index, 1];
                break;
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                msg = GameConst.weaponData[equipment.index, 3];
                break;
        }
        return msg;
    }

    /// <summary>
    /// Purchase price columns: 4 for weapons, 2 for armor and 3 for props. Other types cost 0, and
    /// CheckEquipmentUnlock treats a price of 0 as free to own.
    /// </summary>
    public static int GetPrice(Equipment equipment)
    {
        int price = 0;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.Armor:
                price = GameTools.String2Int(GameConst.armorData[equipment.index, 2]);
                break;
            case EquipmentType.Prop:
                price = GameTools.String2Int(GameConst.props[equipment.index, 3]);
                break;
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                price = GameTools.String2Int(GameConst.weaponData[equipment.index, 4]);
                break;
        }
        return price;
    }

    /// <summary>
    /// Unlock price columns: 7 for weapons and 4 for armor. Props and other types return 0.
    /// </summary>
    public static int GetUnlockPrice(Equipment equipment)
    {
        int price = 0;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.Armor:
                price = GameTools.String2Int(GameConst.armorData[equipment.index, 4]);
                break;
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                price = GameTools.String2Int(GameConst.weaponData[equipment.index, 7]);
                break;
        }
        return price;
    }

    /// <summary>
    /// Only props have an in-match price, read from column 6. Every other type returns 0.
    /// </summary>
    public static int GetPriceOfBuyInGame(Equipment equipment)
    {
        int price = 0;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.Prop:
                price = GameTools.String2Int(GameConst.props[equipment.index, 6]);
                break;
        }
        return price;
    }

    /// <summary>
    /// The currency column holds the enum name as text, so it is compared with
    /// UnitType.Gem.ToString(). Any other text means the item is not bought with gems.
    /// </summary>
    public static bool isGemItem(Equipment equipment)
    {
        bool isGem = false;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.Armor:
                isGem = GameConst.armorData[equipment.index, 3] == UnitType.Gem.ToString();
                break;
            case EquipmentType.Prop:
                isGem = GameConst.props[equipment.index, 5] == UnitType.Gem.ToString();
                break;
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                isGem = GameConst.weaponData[equipment.index, 5] == UnitType.Gem.ToString();
                break;
        }
        return isGem;
    }

    public static string GetRating(Equipment equipment)
    {
        string msg = string.Empty;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.Armor:
                msg = GameConst.armorData[equipment.index, 6];
                break;
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                msg = GameConst.weaponData[equipment.index, 9];
                break;
        }
        return msg;
    }

    public static string GetInfo(Equipment equipment)
    {
        string msg = string.Empty;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.Prop:
                msg = GameConst.props[equipment.index, 2];
                break;
        }
        return msg;
    }

    /// <summary>
    /// Reads the magazine size from column 6 of weaponData. Non-weapons report 0.
    /// </summary>
    public static int GetBulletCount(Equipment equipment)
    {
        int bulletCount = 0;
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                bulletCount = GameTools.String2Int(GameConst.weaponData[equipment.index, 6]);
                break;
        }
        return bulletCount;
    }

    public static string GetUpgradePartName(UpgradePart part)
    {
        // The name is looked up in a three-dimensional table by part type, quality and location.
        return GameConst.upgradeParts[part.type, part.quality, part.location];
    }

    public static string GetBuyPropName(BuyProp prop)
    {
        // Appends the bundle size. For example, a count of 3 gives the prop name followed by "
        // X3".
        return GameConst.props[prop.type, 0] + " X" + prop.count;
    }

    public static string GetBuyPropDescription(BuyProp prop)
    {
        return GameConst.props[prop.type, 2];
    }

    public static float GetPropCDTime()
    {
        return 10f;
    }
    /// <summary>
    /// isCanUpgrade reports whether the item now needs a quality upgrade. isFinish reports whether
    /// the requested upgrade actually happened.
    /// </summary>
    public delegate void OnUpgradeFinish(bool isCanUpgrade, bool isFinish);
    public delegate void OnUpgradeLevelAndQualityToMaxFinish();
}
