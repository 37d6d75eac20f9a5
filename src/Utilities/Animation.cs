/*
 * Declares numeric constants used with the game's animation calls: named animation filters stored
 * as unsigned 32-bit values, playback types, and inverse-kinematics control bits. Only
 * IkControlFlags is meant to be combined; the other two enums hold single-choice values.
 */
using Rage;

namespace CYNOVIA.Common.Utilities
{
    /// <summary>
    /// Backed by uint because several values exceed int.MaxValue; for example, 3772128476 would not
    /// fit in a signed 32-bit int.
    /// </summary>
    public enum AnimationFilter : uint
	{
		All = 88128354u,
		LeftArm = 1739926164u,
		RightArm = 3772128476u,
		Arms = 3178244104u,
		Body = 1432835604u,
		Head = 697476694u,
		HeadNeckArms = 1573924551u,
		HeadNeckLeftArm = 3177231635u,
		HeadNeckRightArm = 3921347753u,
		LOD = 23760260u,
		Spine = 2984602496u,
		SpineFeathered = 1427722700u,
		Upperbody = 3633914286u,
		ArmsHeadNoMover = 1939917537u,
		BothArms = 384947232u,
		/// <summary>
		/// BothArms__NoSpine, with two underscores, and BothArms_NoSpine further down are separate
		/// members with different values.
		/// </summary>
		BothArms__NoSpine = 3386642197u,
		Grip_R_Only = 3025517114u,
		IgnoreMoverBlend = 2738335535u,
		IgnoreMoverBlendRotationOnly = 3712128530u,
		LegsOnly = 3481025304u,
		Lowerbody = 584358757u,
		MoverOnly = 2920746014u,
		NoMover = 819979025u,
		RootOnly = 1223403717u,
		RootUpperbody = 1346131177u,
		UpperBodyNoArms = 21399658u,
		UpperbodyAndIk = 4248997943u,
		UpperbodyFeathered_NoLefttArm = 4022296185u,
		UpperbodyFeathered_NoRightArm = 1931523939u,
		UpperbodyFeathered = 265147401u,
		UpperbodyNoMover = 2731780120u,
		Upperbody2 = 900847721u,
		Upperbody_from_Spine3 = 1383501558u,
		UpperBodyBicycleDriveby = 884640441u,
		AimIntro = 1065209806u,
		UpperBody3 = 1868370091u,
		Ragdoll = 2295832902u,
		StaticFrame = 2387638298u,
		Task = 202000932u,
		Secondary = 568797598u,
		Gesture = 1814086122u,
		FirstPersonRecoil = 339004154u,
		FirstPersonGrip = 1634977537u,
		IK_Recoil_R_FPS_Driveby = 25756025u,
		IK_Recoil_L_FPS_Driveby = 3435484447u,
		Grip_R_Only_NO_IK = 4257215146u,
		Grip_L_Only_NO_IK = 3095225510u,
		BothArms_NoSpine = 1814942387u,
		RightArm_NoSpine = 1924927269u,
		Grip = 1472466412u,
		UpperbodyFeathered_Cover = 2778371749u,
		Frame = 1273845904u,
		PullPin = 1540415400u,
		UpperbodyFeathered_NoLeftArm_PartialHead = 2102774347u,
		AdditionalSecondaryAnim = 3765786900u,
		WeaponAnim = 808916154u,
		WeaponHolding = 1495743568u,
		MeleeGrip = 3769094246u,
		CloseDoorFirstPerson = 4241678041u,
		RightArm2 = 698730178u,
		LeftArm2 = 3847072646u,
	}
	/// <summary>
	/// The values are consecutive, 0 to 2, so each one names a single choice rather than a bit.
	/// </summary>
	public enum AnimationPlaybackType : int
	{
		Empty = 0,
		SingleAnim = 1,
		ThreeWayBlend = 2,
	}
	/// <summary>
	/// Bit flags that switch off or steer the game's inverse kinematics while an animation plays.
	/// </summary>
	[System.Flags]
	public enum IkControlFlags
	{
		/// <summary>
		/// Each member is a distinct power of two, so members combine with OR: DisableLegIk |
		/// DisableArmIk gives 3, and (value &amp; DisableArmIk) != 0 tests for a single bit. None
		/// sets no bits.
		/// </summary>
		None = 0,
		DisableLegIk = 1,
		DisableArmIk = 2,
		DisableHeadIk = 4,
		DisableTorsoIk = 8,
		DisableTorsoReactIk = 16,
		UseLegAllowTags = 32,
		UseLegBlockTags = 64,
		UseArmAllowTags = 128,
		UseArmBlockTags = 256,
		ProcessWeaponHandGrip = 512,
		UseFpArmLeft = 1024,
		UseFpArmRight = 2048,
		DisableTorsoVehicleIk = 4096,
		LinkedFacial = 8192,
	}
}
