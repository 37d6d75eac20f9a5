/*
 * Groups enums that are shared across the project. WeaponHash gives each weapon name a fixed
 * unsigned 32-bit value, so code can pass a readable name where a numeric weapon hash is expected.
 */
namespace CYNOVIA.Common.Utilities.Enums
{
    /// <summary>
    /// Holds only a nested enum, so members are reached as Enums.WeaponHash.Name.
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// The underlying type must be uint because many values are above int.MaxValue
        /// (2,147,483,647). For example, Antique_Cavalry_Dagger is 2,460,120,199 and would not
        /// compile under an int enum. Converting such a member to int gives a negative number.
        /// </summary>
        public enum WeaponHash : uint
        {
            /// <summary>
            /// Underscores inside the numbers are C# digit separators and do not change the values.
            /// </summary>
            Antique_Cavalry_Dagger = 2460120199,
            Baseball_Bat = 2508868239,
            Bottle = 4_192_643_659,
            Crowbar = 2_227_010_557,
            Flashlight = 2_343_591_895,
            Golf_Club = 1_141_786_504,
            Hammer = 1_317_494_643,
            Hatchet = 4_191_993_645,
            Knuckle = 3_638_508_604,
            Knife = 2_578_778_090,
            Machete = 3_713_923_289,
            Switchblade = 3_756_226_112,
            Nightstick = 1_737_195_953,
            Pipe_Wrench = 419_712_736,
            Battle_Axe = 3_441_901_897,
            Pool_Cue = 2_484_171_525,
            Stone_Hatchet = 940_833_800,

            /// <summary>
            /// Blank lines only group members visually; the enum assigns no meaning to the groups.
            /// </summary>
            Pistol = 453_432_689,
            Pistol_MK2 = 3_219_281_620,
            Combat_Pistol = 1_593_441_988,
            APPistol = 584_646_201,
            Stun_Gun = 911_657_153,
            Pistol50 = 2_578_377_531,
            SNSPistol = 3_218_215_474,
            SNSPistol_MK2 = 2_285_322_324,
            Heavy_Pistol = 3_523_564_046,
            Vintage_Pistol = 137_902_532,
            Flare_Gun = 1_198_879_012,
            Marksman_Pistol = 3_696_079_510,
            Heavy_Revolver = 3_249_783_761,
            Heavy_Revolver_MK2 = 3_415_619_887,
            Double_Action = 2_548_703_416,
            Up_n_Atomizer = 2_939_590_305,

            /// <summary>
            /// Each member carries an explicit value, so reordering or inserting members never
            /// changes existing values.
            /// </summary>
            Micro_SMG = 324_215_364,
            SMG = 736_523_883,
            SMGMK2 = 2_024_373_456,
            Assault_SMG = 4_024_951_519,
            Combat_PDW = 171_789_620,
            Machine_Pistol = 3_675_956_304,
            Mini_SMG = 3_173_288_789,
            Unholy_Hellbringer = 1_198_256_469,


            /// <summary>
            /// Values must stay unique if code relies on converting a hash back to a single name;
            /// two members with the same value would make ToString ambiguous.
            /// </summary>
            Pump_Shotgun = 487_013_001,
            Pump_Shotgun_MK2 = 1_432_025_498,
            Sawed_Off_Shotgun = 2_017_895_192,
            Assault_Shotgun = 3_800_352_039,
            Bullpup_Shotgun = 2_640_438_543,
            Musket = 2_828_843_422,
            Heavy_Shotgun = 984_333_226,
            Double_Barrel_Shotgun = 4_019_527_611,
            Sweeper_Shotgun = 317_205_821,

            /// <summary>
            /// Casting a raw hash to WeaponHash always succeeds, even with no matching member;
            /// Enum.IsDefined can check this.
            /// </summary>
            Assault_Rifle = 3_220_176_749,
            Assault_Rifle_MK2 = 961_495_388,
            Carbine_Rifle = 2_210_333_304,
            Carbine_Rifle_MK2 = 4_208_062_921,
            Advanced_Rifle = 2_937_143_193,
            Special_Carbine = 3_231_910_285,
            Special_Carbine_MK2 = 2_526_821_735,
            Bullpup_Rifle = 2_132_975_508,
            Bullpup_Rifle_MK2 = 2_228_681_469,
            Compact_Rifle = 1_649_403_952,

            /// <summary>
            /// Names follow the members' own spelling, including forms such as SMGMK2 and
            /// Combat_MGMK2 without an underscore.
            /// </summary>
            MG = 2_634_544_996,
            Combat_MG = 2_144_741_730,
            Combat_MGMK2 = 3_686_625_920,
            Gusenberg_Sweeper = 1_627_465_347,

            Sniper_Rifle = 100_416_529,
            Heavy_Sniper = 205_991_906,
            Heavy_Sniper_MK2 = 177_293_209,
            Marksman_Rifle = 3_342_088_282,
            Marksman_Rifle_MK2 = 1_785_463_520,

            /// <summary>
            /// Any uint value is allowed, from small ones such as Compact_Grenade_Launcher up to
            /// values near uint.MaxValue.
            /// </summary>
            RPG = 2_982_836_145,
            Grenade_Launcher = 2_726_580_491,
            Smoke_Grenade_Launcher = 1_305_664_598,
            Minigun = 1_119_849_093,
            Firework_Launcher = 2_138_347_493,
            Railgun = 1_834_241_177,
            Homing_Launcher = 1_672_152_130,
            Compact_Grenade_Launcher = 125_959_754,
            Ray_Minigun = 3_056_410_471,

            /// <summary>
            /// Thrown items are listed as ordinary members of the same enum.
            /// </summary>
            Grenade = 2_481_070_269,
            BZGas = 2_694_266_206,
            Smoke_Grenade = 4_256_991_824,
            Flare = 1_233_104_067,
            Molotov = 615_608_432,
            Sticky_Bomb = 741_814_745,
            Proximity_Mine = 2_874_559_379,
            Snowball = 126_349_499,
            Pipe_Bomb = 3_125_143_736,


            /// <summary>
            /// Non-firing items share the enum with weapons.
            /// </summary>
            Baseball = 600_439_132,
            Jerry_Can = 883_325_847,
            Fire_Extinguisher = 101_631_238,
            Briefcase = 2_294_779_575,
            Briefcase02 = 28_811_031,


            /// <summary>
            /// Members at the end also keep explicit values, so adding more after them leaves
            /// earlier values unchanged.
            /// </summary>
            Military_Rifle = 2_636_060_646,
            Heavy_Rifle = 3_347_935_668,
            Service_Carbine = 3_520_460_075,
            Precision_Rifle = 1_853_742_572,
            Combat_Shotgun = 94_989_220,
            Compact_EMP_Launcher = 3_676_729_658,
            Railgun_XM3 = 4_272_043_364,
            Stun_Gun_MP = 1_171_102_963,
            Perico_Pistol = 1_470_379_660,
            WM29_Pistol = 465_894_841,
            Navy_Revolver = 2_441_047_180,
            Ceramic_Pistol = 727_643_628,
            Candy_Cane = 1_703_483_498
        }
    }
}
