/*
 * Gathers the string keys that name records and categories in the game data: 40 level keys, 8 car
 * keys, 80 paint and wheel item keys, one user-data key and 21 barrier item types. Each field
 * holds exactly the text after the first underscore of its name, and the part before that
 * underscore groups the keys. Nothing here reads or writes data. The strings only take effect
 * where they are passed as keys, for example as the dataKey that GDELevelDataData and
 * GDESheet1Data join with their own field keys.
 */
namespace GameDataEditor
{
    /// <summary>
    /// All members are public static fields rather than const or readonly, so any code can reassign
    /// one at run time and every later reader sees the new text. Because they are not const, their
    /// values are read where they are used instead of being copied into callers at compile time.
    /// </summary>
    public class GDEItemKeys
    {

        /// <summary>
        /// Level keys run from level1 to level40 with no gaps. If LevelData_level1 were passed as
        /// the dataKey of GDELevelDataData, its money field would be stored under "level1_money",
        /// because that class joins the data key and the field key with an underscore.
        /// </summary>
        public static string LevelData_level1 = "level1";
        public static string LevelData_level2 = "level2";
        public static string LevelData_level3 = "level3";
        public static string LevelData_level4 = "level4";
        public static string LevelData_level5 = "level5";
        public static string LevelData_level6 = "level6";
        public static string LevelData_level7 = "level7";
        public static string LevelData_level8 = "level8";
        public static string LevelData_level9 = "level9";
        public static string LevelData_level10 = "level10";
        public static string LevelData_level11 = "level11";
        public static string LevelData_level12 = "level12";
        public static string LevelData_level13 = "level13";
        public static string LevelData_level14 = "level14";
        public static string LevelData_level15 = "level15";
        public static string LevelData_level16 = "level16";
        public static string LevelData_level17 = "level17";
        public static string LevelData_level18 = "level18";
        public static string LevelData_level19 = "level19";
        public static string LevelData_level20 = "level20";
        public static string LevelData_level21 = "level21";
        public static string LevelData_level22 = "level22";
        public static string LevelData_level23 = "level23";
        public static string LevelData_level24 = "level24";
        public static string LevelData_level25 = "level25";
        public static string LevelData_level26 = "level26";
        public static string LevelData_level27 = "level27";
        public static string LevelData_level28 = "level28";
        public static string LevelData_level29 = "level29";
        public static string LevelData_level30 = "level30";
        public static string LevelData_level31 = "level31";
        public static string LevelData_level32 = "level32";
        public static string LevelData_level33 = "level33";
        public static string LevelData_level34 = "level34";
        public static string LevelData_level35 = "level35";
        public static string LevelData_level36 = "level36";
        public static string LevelData_level37 = "level37";
        public static string LevelData_level38 = "level38";
        public static string LevelData_level39 = "level39";
        public static string LevelData_level40 = "level40";
        /// <summary>
        /// There are eight car keys, and car3 is declared after car5. This changes no value because
        /// none of these static initializers depends on another field; declaration order only sets
        /// the order in which they run.
        /// </summary>
        public static string Car_car1 = "car1";
        public static string Car_car2 = "car2";
        public static string Car_car4 = "car4";
        public static string Car_car5 = "car5";
        public static string Car_car3 = "car3";
        public static string Car_car6 = "car6";
        public static string Car_car7 = "car7";
        public static string Car_car8 = "car8";
        /// <summary>
        /// Paint items follow the pattern carN_PaintM, with N from 1 to 7 and M from 1 to 5, giving
        /// 35 keys here; car8's paints come after the wheels further down. The key text itself
        /// contains an underscore, so a composed key such as "car1_Paint1_isunlcok" cannot be split
        /// back into data key and field key at its first underscore.
        /// </summary>
        public static string Item_car1_Paint1 = "car1_Paint1";
        public static string Item_car1_Paint2 = "car1_Paint2";
        public static string Item_car1_Paint3 = "car1_Paint3";
        public static string Item_car1_Paint4 = "car1_Paint4";
        public static string Item_car1_Paint5 = "car1_Paint5";
        public static string Item_car2_Paint1 = "car2_Paint1";
        public static string Item_car2_Paint2 = "car2_Paint2";
        public static string Item_car2_Paint3 = "car2_Paint3";
        public static string Item_car2_Paint4 = "car2_Paint4";
        public static string Item_car2_Paint5 = "car2_Paint5";
        public static string Item_car3_Paint1 = "car3_Paint1";
        public static string Item_car3_Paint2 = "car3_Paint2";
        public static string Item_car3_Paint3 = "car3_Paint3";
        public static string Item_car3_Paint4 = "car3_Paint4";
        public static string Item_car3_Paint5 = "car3_Paint5";
        public static string Item_car4_Paint1 = "car4_Paint1";
        public static string Item_car4_Paint2 = "car4_Paint2";
        public static string Item_car4_Paint3 = "car4_Paint3";
        public static string Item_car4_Paint4 = "car4_Paint4";
        public static string Item_car4_Paint5 = "car4_Paint5";
        public static string Item_car5_Paint1 = "car5_Paint1";
        public static string Item_car5_Paint2 = "car5_Paint2";
        public static string Item_car5_Paint3 = "car5_Paint3";
        public static string Item_car5_Paint4 = "car5_Paint4";
        public static string Item_car5_Paint5 = "car5_Paint5";
        public static string Item_car6_Paint1 = "car6_Paint1";
        public static string Item_car6_Paint2 = "car6_Paint2";
        public static string Item_car6_Paint3 = "car6_Paint3";
        public static string Item_car6_Paint4 = "car6_Paint4";
        public static string Item_car6_Paint5 = "car6_Paint5";
        public static string Item_car7_Paint1 = "car7_Paint1";
        public static string Item_car7_Paint2 = "car7_Paint2";
        public static string Item_car7_Paint3 = "car7_Paint3";
        public static string Item_car7_Paint4 = "car7_Paint4";
        public static string Item_car7_Paint5 = "car7_Paint5";
        /// <summary>
        /// Wheel items use the same carN_WheelM scheme, again 35 keys for cars 1 to 7 with five
        /// wheels each.
        /// </summary>
        public static string Item_car1_Wheel1 = "car1_Wheel1";
        public static string Item_car1_Wheel2 = "car1_Wheel2";
        public static string Item_car1_Wheel3 = "car1_Wheel3";
        public static string Item_car1_Wheel4 = "car1_Wheel4";
        public static string Item_car1_Wheel5 = "car1_Wheel5";
        public static string Item_car2_Wheel1 = "car2_Wheel1";
        public static string Item_car2_Wheel2 = "car2_Wheel2";
        public static string Item_car2_Wheel3 = "car2_Wheel3";
        public static string Item_car2_Wheel4 = "car2_Wheel4";
        public static string Item_car2_Wheel5 = "car2_Wheel5";
        public static string Item_car3_Wheel1 = "car3_Wheel1";
        public static string Item_car3_Wheel2 = "car3_Wheel2";
        public static string Item_car3_Wheel3 = "car3_Wheel3";
        public static string Item_car3_Wheel4 = "car3_Wheel4";
        public static string Item_car3_Wheel5 = "car3_Wheel5";
        public static string Item_car4_Wheel1 = "car4_Wheel1";
        public static string Item_car4_Wheel2 = "car4_Wheel2";
        public static string Item_car4_Wheel3 = "car4_Wheel3";
        public static string Item_car4_Wheel4 = "car4_Wheel4";
        public static string Item_car4_Wheel5 = "car4_Wheel5";
        public static string Item_car5_Wheel1 = "car5_Wheel1";
        public static string Item_car5_Wheel2 = "car5_Wheel2";
        public static string Item_car5_Wheel3 = "car5_Wheel3";
        public static string Item_car5_Wheel4 = "car5_Wheel4";
        public static string Item_car5_Wheel5 = "car5_Wheel5";
        public static string Item_car6_Wheel1 = "car6_Wheel1";
        public static string Item_car6_Wheel2 = "car6_Wheel2";
        public static string Item_car6_Wheel3 = "car6_Wheel3";
        public static string Item_car6_Wheel4 = "car6_Wheel4";
        public static string Item_car6_Wheel5 = "car6_Wheel5";
        public static string Item_car7_Wheel1 = "car7_Wheel1";
        public static string Item_car7_Wheel2 = "car7_Wheel2";
        public static string Item_car7_Wheel3 = "car7_Wheel3";
        public static string Item_car7_Wheel4 = "car7_Wheel4";
        public static string Item_car7_Wheel5 = "car7_Wheel5";
        /// <summary>
        /// Car8's five paints and five wheels are declared here, so each of the 8 car keys has
        /// exactly five paint items and five wheel items, 80 in all.
        /// </summary>
        public static string Item_car8_Paint1 = "car8_Paint1";
        public static string Item_car8_Paint2 = "car8_Paint2";
        public static string Item_car8_Paint3 = "car8_Paint3";
        public static string Item_car8_Paint4 = "car8_Paint4";
        public static string Item_car8_Paint5 = "car8_Paint5";
        public static string Item_car8_Wheel1 = "car8_Wheel1";
        public static string Item_car8_Wheel2 = "car8_Wheel2";
        public static string Item_car8_Wheel3 = "car8_Wheel3";
        public static string Item_car8_Wheel4 = "car8_Wheel4";
        public static string Item_car8_Wheel5 = "car8_Wheel5";
        /// <summary>
        /// There is only one user-data key, and like every other field its text drops the prefix,
        /// leaving "UserData".
        /// </summary>
        public static string UserData_UserData = "UserData";
        /// <summary>
        /// The 21 barrier item types start here. Their strings are plain category names with no car
        /// or level number, so unlike the Item keys they contain no underscore.
        /// </summary>
        public static string BarrierItemType_Build = "Build";
        public static string BarrierItemType_GuardRail = "GuardRail";
        public static string BarrierItemType_Animal = "Animal";
        public static string BarrierItemType_Human = "Human";
        public static string BarrierItemType_NpcCar = "NpcCar";
        public static string BarrierItemType_LampAndPoles = "LampAndPoles";
        public static string BarrierItemType_Roadblock = "Roadblock";
        public static string BarrierItemType_Other = "Other";
        public static string BarrierItemType_OtherStatic = "OtherStatic";
        public static string BarrierItemType_OtherUnBroken = "OtherUnBroken";
        public static string BarrierItemType_OtherBroken = "OtherBroken";
        public static string BarrierItemType_BarrierCar = "BarrierCar";
        public static string BarrierItemType_Vehicle = "Vehicle";
        public static string BarrierItemType_Wheel = "Wheel";
        /// <summary>
        /// The text is exactly "Shodow", and a lookup with any other spelling will not match this
        /// key.
        /// </summary>
        public static string BarrierItemType_Shodow = "Shodow";
        public static string BarrierItemType_Item = "Item";
        public static string BarrierItemType_TrafficPoint = "TrafficPoint";
        public static string BarrierItemType_SmallItem = "SmallItem";
        public static string BarrierItemType_Goods = "Goods";
        public static string BarrierItemType_ParkingArrow = "ParkingArrow";
        public static string BarrierItemType_Zombie = "Zombie";
    }
}
