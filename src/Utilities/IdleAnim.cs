/*
 * Extension methods that put a ped into a looping or timed pose. Each one either plays a clip from
 * a named animation dictionary through the ped's task interface, or starts a built-in world
 * scenario through a native call. Several methods draw a number from RandomNumberGenerator1 and
 * switch on it to pick among fixed clips. A few methods only forward to another one, so two names
 * share one pose. The class keeps no state between calls, and the only game objects it creates are
 * the three props of one Paramedic_TimeOfDeath overload, which the caller owns afterwards.
 */
using System.Collections.Generic;
using LSPD_First_Response.Mod.API;
using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities;

/// <summary>
/// The class has no fields, so no call depends on an earlier one; any ordering between poses is up
/// to the caller.
/// </summary>
public static class IdleAnim
{
    /// <summary>
    /// Chooses one of two seated loops by the value of RandomNumberGenerator1.Next(2); a value
    /// matching neither case starts no clip.
    /// </summary>
    public static void SitOnGround(this Ped ped)
    {
        switch (RandomNumberGenerator1.Next(2))
        {
            case 0:
                // Blend-in speed 2f, used by most clips here, with Loop so the clip repeats
                // instead of ending after one pass.
                ped.Tasks.PlayAnimation("anim@amb@business@bgen@bgen_no_work@", "sit_phone_phoneputdown_idle_nowork",
                    2f, AnimationFlags.Loop);
                break;
            
            case 1:
                ped.Tasks.PlayAnimation("anim@heists@fleeca_bank@ig_7_jetski_owner", "owner_idle",
                    2f, AnimationFlags.Loop);
                break;
        }
    }
    
    /// <summary>
    /// Goes through the NativesMC wrapper rather than NativeFunction.Natives, with the same
    /// argument shape as the direct scenario calls further down.
    /// </summary>
    public static void Police_CrowdControl(this Ped ped)
    {
        NativesMC.TASK_START_SCENARIO_IN_PLACE(ped, "CODE_HUMAN_POLICE_CROWD_CONTROL", 
            0, true);
    }
    
    /// <summary>
    /// Forwards to Clipboard_Facility, so both names start the same facility clipboard scenario,
    /// and a change there changes this method too.
    /// </summary>
    public static void Notepad_Facility(this Ped ped)
    {
        Clipboard_Facility(ped);
    }
    
    public static void Clipboard_Facility(this Ped ped)
    {
        NativesMC.TASK_START_SCENARIO_IN_PLACE(ped, "WORLD_HUMAN_CLIPBOARD_FACILITY", 
            0, true);
    }
    
    /// <summary>
    /// Forwards to Clipboard, so Notepad and Clipboard are the same pose.
    /// </summary>
    public static void Notepad(this Ped ped)
    {
        Clipboard(ped);
    }
    
    public static void Clipboard(this Ped ped)
    {
        NativesMC.TASK_START_SCENARIO_IN_PLACE(ped, "WORLD_HUMAN_CLIPBOARD", 
            0, true);
    }
    
    /// <summary>
    /// Phone-browsing scenario, started in place with the same arguments as the clipboard methods.
    /// </summary>
    public static void PhoneScroll(this Ped ped)
    {
        NativesMC.TASK_START_SCENARIO_IN_PLACE(ped, "WORLD_HUMAN_TOURIST_MOBILE", 
            0, true);
    }
    
    /// <summary>
    /// Counterpart of PhoneScroll; only the scenario name differs.
    /// </summary>
    public static void PhoneCall(this Ped ped)
    {
        NativesMC.TASK_START_SCENARIO_IN_PLACE(ped, "WORLD_HUMAN_STAND_MOBILE", 
            0, true);
    }
    
    
    public static void Random_Guard_Idle(this Ped ped)
    {
        // The implicit bool conversion of a Rage entity is false for a null reference or an entity
        // that no longer exists, so nothing is tasked on a dead handle.
        if (!ped) return;
        
        // Next(1, 4) is matched against 1, 2 and 3; any other value falls to default and plays
        // Guard_Idle, which makes that pose the fallback as well.
        switch (RandomNumberGenerator1.Next(1, 4))
        {
            case 1: Guard_Idle(ped);
                break;
            case 2: Guard_Idle2(ped);
                break;
            case 3: Guard_Idle3(ped);
                break;
            default: Guard_Idle(ped);
                break;
        }
    }
    
    public static void Guard_Idle3(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("mini@strip_club@idles@bouncer@idle_a", 
                "idle_a", 2f, AnimationFlags.Loop);
    }
    
    public static void Guard_Idle2(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("missfbi_s4mop", 
                "lobby_security_guard", 2f, AnimationFlags.Loop);
    }
    
    /// <summary>
    /// Base guard pose, reached from Random_Guard_Idle both for case 1 and for any unmatched value.
    /// </summary>
    public static void Guard_Idle(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("amb@world_human_stand_guard@male@base", "base", 2f, AnimationFlags.Loop);
    }
    
    /// <summary>
    /// Plays clip idle_b from the male_c street hang-out set, looped at blend speed 2f.
    /// </summary>
    public static void Idle_Stand3(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("amb@world_human_hang_out_street@male_c@idle_a", "idle_b", 2f, AnimationFlags.Loop);
    }
    
    public static void CheckEngine_LeanForward(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("anim@amb@carmeet@checkout_engine@male_g@idles",
                "idle_d", 2f, AnimationFlags.Loop);
    }

    /// <summary>
    /// Only plays the morgue-table clip; the ped's position and orientation are left as they are,
    /// so the caller places the ped first.
    /// </summary>
    public static void Lay_Flat(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("anim@gangops@morgue@table@", "body_search", 2f, AnimationFlags.Loop);
    }

    /// <summary>
    /// Nothing here or in Female_IdleStand checks the ped's gender; the caller decides which of the
    /// two stand clips fits the ped.
    /// </summary>
    public static void Male_IdleStand(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("anim@mp_corona_idles@male_d@idle_a", "idle_a", 2f, AnimationFlags.Loop);
    }

    public static void Female_IdleStand(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("amb@world_human_hang_out_street@female_hold_arm@idle_a", "idle_a", 2f, AnimationFlags.Loop);
    }
    
    /// <summary>
    /// Despite the female_a dictionary, any ped gets this clip.
    /// </summary>
    public static void IdleStand(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("anim@heists@heist_corona@team_idles@female_a", "idle", 2f, AnimationFlags.Loop);
    }
    
    /// <summary>
    /// Picks one of seven cop idles from Next(7). Cases 0 to 4 forward to other methods and carry
    /// those methods' own checks, while 5 and 6 play clips inline. Case 6 plays the same dictionary
    /// and clip as Cop_CrossedArms, so that pose has two chances in seven. Default, for any value
    /// outside 0 to 6, falls back to Cop_ArmsOnBelt.
    /// </summary>
    public static void CopRandomIdleAnim(this Ped cop)
    {
        if (!cop) return;

        switch (RandomNumberGenerator1.Next(7))
        {
            case 0:
                Cop_ArmsOnBelt(cop);
                break;
            case 1:
                Cop_ArmsOnBelt2(cop);
                break;
            case 2:
                // The only branch that starts a scenario instead of a clip.
                CopIdleScenario(cop);
                break;
            case 3:
                Cop_CrossedArms(cop);
                break;
            case 4:
                Police_Radio(cop);
                break;
            case 5:
                cop.Tasks.PlayAnimation("amb@world_human_cop_idles@male@idle_a", "idle_c", 2f, AnimationFlags.Loop);
                break;
            case 6:
                cop.Tasks.PlayAnimation("amb@world_human_cop_idles@female@idle_b", "idle_e", 2f, AnimationFlags.Loop);
                break;
            default:
                Cop_ArmsOnBelt(cop);
                break;
        }
    }

    /// <summary>
    /// Uses the cop_a_idle clip from the prison station reactions dictionary, which DrunkTalk also
    /// draws from.
    /// </summary>
    public static void Cop_ArmsOnBelt2(this Ped ped)
    {
        if (ped)
        {
            ped.Tasks.PlayAnimation("anim@heists@prison_heiststation@cop_reactions", "cop_a_idle", 2f, AnimationFlags.Loop);
        }
    }

    public static void Cop_ArmsOnBelt(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("amb@world_human_cop_idles@male@base", "base", 2f, AnimationFlags.Loop);
    }

    public static void Cop_CrossedArms(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("amb@world_human_cop_idles@female@idle_b", "idle_e", 2f, AnimationFlags.Loop);
    }

    /// <summary>
    /// Looped idle from the police investigate set.
    /// </summary>
    public static void Police_Radio(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("amb@code_human_police_investigate@idle_a", "idle_b", 2f, AnimationFlags.Loop);
    }

    public static void Worried(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("random@robbery", "stand_worried_female", 2f, AnimationFlags.Loop);
    }

    /// <summary>
    /// The three props it creates are handed back through the ref parameters, so the caller can
    /// delete them.
    /// </summary>
    public static void Paramedic_TimeOfDeath(this Ped Paramedic1, ref Object? Notepad, ref Object? Pencil, ref Object? Watch)
    {
        // A ped that fails the bool test leaves all three refs as they were, so the caller cannot
        // assume they were set.
        if (!Paramedic1) return;
        
        // Each prop is spawned at the ped's front position with heading 0 and then attached, so
        // the spawn point matters only until AttachTo moves it to the bone. The refs are
        // overwritten here without deleting what they held, so an earlier set must be cleaned up
        // by the caller before calling again.
        Notepad = new MCObject(MCModels.M_Notepad, Paramedic1.FrontPosition, 0f);
        // A zero offset and rotation put the notepad exactly at the left phone-hand bone.
        Notepad.AttachTo(Paramedic1, Paramedic1.GetBoneIndex(PedBoneId.LeftPhHand),
            Vector3.Zero, Rotator.Zero);
        // Logged once, after the first prop is attached; the pencil and watch are not logged.
        CYNOVIA.Common.Double.Helper.Log("Paramedic1 & Notepad exist, Notepad attached");
        Pencil   = new MCObject(MCModels.M_Pencil, Paramedic1.FrontPosition, 0f);
        Pencil.AttachTo(Paramedic1, Paramedic1.GetBoneIndex(PedBoneId.RightPhHand),
            Vector3.Zero, Rotator.Zero);
        Watch    = new MCObject(MCModels.M_Watch, Paramedic1.FrontPosition, 0f);
        // The watch is the only prop with a non-zero rotation, (90, 90, 0) relative to the
        // left-hand bone; the other two use the bone's own orientation.
        Watch.AttachTo(Paramedic1, Paramedic1.GetBoneIndex(PedBoneId.LeftHand),
            Vector3.Zero, new Rotator(90, 90, 0));
        // The clip starts only after all three props are attached, and it is the same clip the
        // prop-less overload plays.
        Paramedic1.Tasks.PlayAnimation("amb@medic@standing@timeofdeath@idle_a", "idle_b", 2f, AnimationFlags.Loop);
    }
    
    /// <summary>
    /// Same looping clip as the overload above but creates no props, so the caller has nothing to
    /// clean up.
    /// </summary>
    public static void Paramedic_TimeOfDeath(this Ped paramedic)
    {
        if (!paramedic) return;
       
        paramedic.Tasks.PlayAnimation("amb@medic@standing@timeofdeath@idle_a", "idle_b", 2f, AnimationFlags.Loop);
    }
    
    public static void Paramedic_Knee_Idle(this Ped paramedic)
    {
        if (paramedic)
            paramedic.Tasks.PlayAnimation("amb@medic@standing@kneel@idle_a", "idle_a", 2f, AnimationFlags.Loop);
    }

    /// <summary>
    /// Blends in at 1f, half the 2f speed most clips here use.
    /// </summary>
    public static void LetDJDance(this Ped dj)
    {
        if (dj)
            dj.Tasks.PlayAnimation("mini@strip_club@idles@dj@base", "base", 1f, AnimationFlags.Loop);
    }
    
    /// <summary>
    /// Not an extension and has no existence test, so both peds must be valid when called. Both
    /// halves of mp_common's give-take pair start together with flag None, so each plays once
    /// instead of looping: the giver gets givetake1_b and the taker gets givetake1_a.
    /// </summary>
    public static void DuoHandOverAnim(Ped giver, Ped taker)
    {
        giver.Tasks.PlayAnimation("mp_common", "givetake1_b", 1f, AnimationFlags.None);
        taker.Tasks.PlayAnimation("mp_common", "givetake1_a", 1f, AnimationFlags.None);
    }
    
    public static void RandomDance(this Ped ped)
    {
        if (!ped) return;
        
        // Looks up the ped's persona through the LSPD First Response Functions API and branches on
        // its gender. Random is grouped with Male and draws from the male set; any other gender
        // value plays nothing.
        switch (Functions.GetPersonaForPed(ped).Gender)
        {
            case LSPD_First_Response.Gender.Male:
            case LSPD_First_Response.Gender.Random:
            {
                // Next(4) picks among four clips; a value outside 0 to 3 matches no case and no
                // clip is started.
                switch (RandomNumberGenerator1.Next(4))
                {
                    case 0:
                        ped.Tasks.PlayAnimation("anim@amb@nightclub@mini@dance@dance_solo@male@var_a@",
                            "high_center", 1f, AnimationFlags.Loop);
                        break;
                    case 1:
                        ped.Tasks.PlayAnimation("anim@amb@nightclub_island@dancers@beachdance@",
                            "mi_idle_a_f02", 1f, AnimationFlags.Loop);
                        break;
                    case 2:
                        ped.Tasks.PlayAnimation("anim@amb@nightclub_island@dancers@beachdance@",
                            "mi_idle_c_m04", 1f, AnimationFlags.Loop);
                        break;
                    case 3:
                        // The ^1 suffix is part of the clip name string passed to PlayAnimation.
                        ped.Tasks.PlayAnimation("anim@amb@nightclub_island@dancers@crowddance_groups@groupd@",
                            "mi_dance_crowd_13_v2_male^1", 1f, AnimationFlags.Loop);
                        break;
                }
                
                break;
            }
            case LSPD_First_Response.Gender.Female:
            {
                switch (RandomNumberGenerator1.Next(4))
                {
                    case 0:
                        ped.Tasks.PlayAnimation("anim@amb@nightclub@dancers@crowddance_facedj@hi_intensity",
                            "hi_dance_facedj_09_v2_female^1", 1f, AnimationFlags.Loop);
                        break;
                    case 1:
                        ped.Tasks.PlayAnimation("mini@strip_club@private_dance@part1",
                            "priv_dance_p1", 1f, AnimationFlags.Loop);
                        break;
                    case 2:
                        ped.Tasks.PlayAnimation("anim@amb@nightclub@dancers@crowddance_facedj@hi_intensity",
                            "hi_dance_facedj_09_v2_female^3", 1f, AnimationFlags.Loop);
                        break;
                    case 3:
                        ped.Tasks.PlayAnimation("anim@amb@nightclub@lazlow@hi_podium@",
                            "danceidle_hi_11_buttwiggle_b_laz", 1f, AnimationFlags.Loop);
                        break;
                }
                
                break;
            }
        }
    }
    
    /// <summary>
    /// Calls the scenario native directly instead of through NativesMC. Its last argument is the
    /// play-enter-animation flag. Fishing and the four methods after it pass false and start
    /// without the entry clip, while the methods from CoffeeScenario down pass true.
    /// </summary>
    public static void Fishing(this Ped ped)
    {
        if (ped)
            NativeFunction.Natives.TaskStartScenarioInPlace(ped, "WORLD_HUMAN_STAND_FISHING", 0, false);
    }
    
    public static void Film_Shocking(this Ped ped)
    {
        if (ped)
            NativeFunction.Natives.TaskStartScenarioInPlace(ped, "WORLD_HUMAN_MOBILE_FILM_SHOCKING", 
                0, false);
    }
    
    /// <summary>
    /// Scenario-based cheering; the Cheer method below plays a fixed clip instead.
    /// </summary>
    public static void Cheering(this Ped ped)
    {
        if (ped)
            NativeFunction.Natives.TaskStartScenarioInPlace(ped, "WORLD_HUMAN_CHEERING", 0, false);
    }
    
    /// <summary>
    /// Both gardener methods start their scenario without the entry clip.
    /// </summary>
    public static void GardenerLeefBlower(this Ped ped)
    {
        if (ped)
            NativeFunction.Natives.TaskStartScenarioInPlace(ped, "WORLD_HUMAN_GARDENER_LEAF_BLOWER", 0, false);
    }
    
    public static void GardenerPlant(this Ped ped)
    {
        if (ped)
            NativeFunction.Natives.TaskStartScenarioInPlace(ped, "WORLD_HUMAN_GARDENER_PLANT", 
                0, false);
    }
    
    /// <summary>
    /// From here on the entry flag is true, so the ped first plays the scenario's intro.
    /// </summary>
    public static void CoffeeScenario(this Ped ped)
    {
        if (ped)
            NativeFunction.Natives.TaskStartScenarioInPlace(ped, "WORLD_HUMAN_AA_COFFEE", 0, true);
    }
    
    public static void DrinkAlcoholScenario(this Ped ped)
    {
        if (ped)
            NativeFunction.Natives.TaskStartScenarioInPlace(ped, "WORLD_HUMAN_DRINKING", 0, true);
    }
    
    public static void SmokeScenario(this Ped ped)
    {
        if (ped)
            NativeFunction.Natives.TaskStartScenarioInPlace(ped, "WORLD_HUMAN_SMOKING", 0, true);
    }
    
    /// <summary>
    /// Also reached from CopRandomIdleAnim as its case 2.
    /// </summary>
    public static void CopIdleScenario(this Ped ped)
    {
        if (ped)
            NativeFunction.Natives.TaskStartScenarioInPlace(ped, "WORLD_HUMAN_COP_IDLES", 0, true);
    }
    
    public static void Smoke2Scenario(this Ped ped)
    {
        if (ped)
            NativeFunction.Natives.TaskStartScenarioInPlace(ped, "WORLD_HUMAN_AA_SMOKE",
                0, true);
    }
    
    /// <summary>
    /// Uses the longer overload: timeout -1, blend-in and blend-out 2f, start position 0f, then the
    /// flags. The methods down to StandingDrunk use the same argument shape.
    /// </summary>
    public static void HoldBottle(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("anim@amb@nightclub@mini@drinking@drinking_shots@ped_d@drunk",
                "glass_hold", -1, 2f, 2f, 0f, AnimationFlags.Loop);
    }
    
    /// <summary>
    /// Branches on ped.IsMale: male peds get idle_c from the aa_smoke set, and all others get
    /// idle_b from the female smoking set.
    /// </summary>
    public static void Smoke(this Ped ped)
    {
        if (ped)
        {
            if (ped.IsMale)
                ped.Tasks.PlayAnimation("amb@world_human_aa_smoke@male@idle_a",
                    "idle_c", -1, 2f, 2f, 0f, AnimationFlags.Loop);
            else
                ped.Tasks.PlayAnimation("amb@world_human_smoking@female@idle_a",
                    "idle_b", -1, 2f, 2f, 0f, AnimationFlags.Loop);
        }
    }
    
    public static void SmokeWeed(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("timetable@gardener@smoking_joint",
                "smoke_idle", -1, 2f, 2f, 0f, AnimationFlags.Loop);
    }
    
    /// <summary>
    /// The timeout parameter, 12000 unless the caller passes another, is handed to PlayAnimation as
    /// its timeout, and flag None means the clip is not looped.
    /// </summary>
    public static void AngryHandMovement(this Ped ped, int timeout = 12000)
    {
        if (ped)
            ped.Tasks.PlayAnimation("anim@amb@casino@brawl@fights@argue@",
                "arguement_loop_mp_m_brawler_02", timeout, 2f, 2f, 0f,
                AnimationFlags.None);
    }
    
    /// <summary>
    /// Same pattern as AngryHandMovement, with a 7500 default.
    /// </summary>
    public static void GirlyEgoGesture(this Ped ped, int timeout = 7500)
    {
        if (ped)
            ped.Tasks.PlayAnimation("rcmnigel1cnmt_1c",
                "price_tag", timeout, 2f, 2f, 0f,
                AnimationFlags.None);
    }
    
    /// <summary>
    /// Same pattern again, with a 10000 default.
    /// </summary>
    public static void SadHeadShaking(this Ped ped, int timeout = 10000)
    {
        if (ped)
            ped.Tasks.PlayAnimation("amb@world_human_bum_standing@depressed@idle_a",
                "idle_a", timeout, 2f, 2f, 0f,
                AnimationFlags.None);
    }
    
    /// <summary>
    /// Defaults to -1, the value the looping methods below pass, but flag None still leaves the
    /// clip unlooped.
    /// </summary>
    public static void Cheer(this Ped ped, int timeout = -1)
    {
        if (ped)
            ped.Tasks.PlayAnimation("missmic4premiere",
                "crowd_b_idle_01", timeout, 2f, 2f, 0f,
                AnimationFlags.None);
    }
    
    public static void HandsUp(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("mp_am_hold_up", "handsup_base",
                -1, 2f, 2f, 0f, AnimationFlags.Loop);
    }
    
    /// <summary>
    /// Looped kneeling clip from the jewel heist dictionary; KneeDownHandBehindHead uses an arrest
    /// clip instead.
    /// </summary>
    public static void KneeDownHandsUp(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("missheist_jewel", "manageress_kneel_loop",
                -1, 2f, 2f, 0f, AnimationFlags.Loop);
    }
    
    public static void KneeDownHandBehindHead(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("random@arrests@busted", "idle_c",
                -1, 2f, 2f, 0f, AnimationFlags.Loop);
    }
    
    public static void KneeInvestigate(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("amb@medic@standing@kneel@base", "base",
                -1, 2f, 2f, 0f, AnimationFlags.Loop);
    }
    
    public static void StandingDrunk(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("missarmenian2", "standing_idle_loop_drunk",
                -1, 2f, 2f, 0f, AnimationFlags.Loop);
    }
    
    /// <summary>
    /// A fixed 2000 timeout and no loop make this a short one-shot gesture.
    /// </summary>
    public static void HandGesture(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("mini@triathlon", "want_some_of_this",
                2000, 2f, 2f, 0f, AnimationFlags.None);
    }
    
    /// <summary>
    /// Plays the smoking enter clip once with a 15000 timeout. It does not chain into Smoke or
    /// SmokeScenario, so the caller starts any smoking idle afterwards.
    /// </summary>
    public static void StartSmokingLightningCigarette(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation("amb@world_human_smoking@male@male_a@enter", "enter",
                15000, 2f, 2f, 0f, AnimationFlags.None);
    }
    
    /// <summary>
    /// Blend speeds of 5f in and out, faster than the 2f used elsewhere, with a 4000 timeout and no
    /// loop.
    /// </summary>
    public static void DrunkTalk(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation(new AnimationDictionary("anim@heists@prison_heiststation@cop_reactions"),
                "drunk_talk_facial", 4000, 5f, 5f, 0f, AnimationFlags.None);
    }
    
    /// <summary>
    /// Loop combined with SecondaryTask runs the clip as a secondary task rather than the ped's
    /// main one, here with blend speed 5f.
    /// </summary>
    public static void DrunkIdleStanding(this Ped ped)
    {
        if (ped)
            ped.Tasks.PlayAnimation(new AnimationDictionary("amb@world_human_bum_standing@drunk@base"),
                "base", 5f, AnimationFlags.Loop | AnimationFlags.SecondaryTask);
    }
    
    /// <summary>
    /// Adds UpperBodyOnly to Loop and SecondaryTask, so only the upper body plays the clip. This
    /// method and most of the ones after it skip the existence test, so the caller must pass a
    /// valid ped.
    /// </summary>
    public static void MiddleFinger(this Ped ped)
    {
        ped.Tasks.PlayAnimation(new AnimationDictionary("mp_player_int_upperfinger"),
            "mp_player_int_finger_02_fp", 2f,
            AnimationFlags.Loop | AnimationFlags.SecondaryTask | AnimationFlags.UpperBodyOnly);
    }
    
    public static void RedirectTraffic(this Ped ped)
    {
        // The list of five clip names is rebuilt on each call, and all five come from
        // missheist_agency2aig_1.
        var animations = new List<string>(5)
            { "direct_traffic_a", "direct_traffic_b", "direct_traffic_c", "direct_traffic_d", "direct_traffic_e" };

        // UseRandom supplies the clip name from the list; blend-in is 3f.
        ped.Tasks.PlayAnimation("missheist_agency2aig_1", animations.UseRandom(), 3f,
            AnimationFlags.Loop | AnimationFlags.SecondaryTask);
    }
    
    public static void InjuredLayOnGround(this Ped ped)
    {
        ped.Tasks.PlayAnimation(new AnimationDictionary("random@mugging4"),
            "flee_backward_loop_shopkeeper", 3f,
            AnimationFlags.Loop | AnimationFlags.SecondaryTask);
    }
    
    /// <summary>
    /// Clip-based bin search; Trash_Scenario below starts the PROP_HUMAN_BUM_BIN scenario instead.
    /// </summary>
    public static void SearchTrash_Homeless(this Ped ped)
    {
        ped.Tasks.PlayAnimation(new AnimationDictionary("amb@prop_human_bum_bin@base"),
            "base", 3f, AnimationFlags.Loop | AnimationFlags.SecondaryTask);
    }

    public static void Trash_Scenario(this Ped ped)
    {
        // Goes through NativesMC with the entry flag set to true, like the clipboard scenarios.
        NativesMC.TASK_START_SCENARIO_IN_PLACE(ped, "PROP_HUMAN_BUM_BIN", 0, true);
    }

    /// <summary>
    /// Three sleeping loops chosen by Next(3). Cases 1 and 2 share the tracy sleep dictionary and
    /// differ only in the clip, and a value outside 0 to 2 starts nothing.
    /// </summary>
    public static void Sleep(this Ped ped)
    {
        switch (RandomNumberGenerator1.Next(3))
        {
            case 0:
                ped.Tasks.PlayAnimation("anim@scripted@island@special_peds@pavel@hs4_pavel_ig3_sleep_p1", "idle_a",
                    2f, AnimationFlags.Loop | AnimationFlags.SecondaryTask);
                break;
            case 1:
                ped.Tasks.PlayAnimation("timetable@tracy@sleep@", "base", 2f,
                    AnimationFlags.Loop | AnimationFlags.SecondaryTask);
                break;
            case 2:
                ped.Tasks.PlayAnimation("timetable@tracy@sleep@", "idle_e", 2f,
                    AnimationFlags.Loop | AnimationFlags.SecondaryTask);
                break;
        }
    }
    
    /// <summary>
    /// Loops brawler_01 from the same dictionary that AngryHandMovement uses for brawler_02, but as
    /// a looping secondary task rather than a timed one.
    /// </summary>
    public static void Discuss(this Ped ped)
    {
        ped.Tasks.PlayAnimation(new AnimationDictionary("anim@amb@casino@brawl@fights@argue@"),
            "arguement_loop_mp_m_brawler_01", 2f, AnimationFlags.Loop | AnimationFlags.SecondaryTask);
    }
    
    /// <summary>
    /// Second argument loop, from misscarsteal3.
    /// </summary>
    public static void Discuss2(this Ped ped)
    {
        ped.Tasks.PlayAnimation(new AnimationDictionary("misscarsteal3"),
            "racer_argue_01_c", 2f, AnimationFlags.Loop | AnimationFlags.SecondaryTask);
    }
    
    /// <summary>
    /// Looped ground_wave clip from the male waving dictionary.
    /// </summary>
    public static void Wave(this Ped ped)
    {
        ped.Tasks.PlayAnimation(new AnimationDictionary("anim@amb@waving@male"),
            "ground_wave", 2f, AnimationFlags.Loop | AnimationFlags.SecondaryTask);
    }
    
    /// <summary>
    /// Three idle clips from the female arms-crossed set, with one picked through UseRandom on each
    /// call.
    /// </summary>
    public static void CrossArms_Random(this Ped ped)
    {
        var animations = new List<string>(3) { "idle_a", "idle_b", "idle_c" };

        ped.Tasks.PlayAnimation("amb@world_human_hang_out_street@female_arms_crossed@idle_a", animations.UseRandom(),
            2f, AnimationFlags.Loop | AnimationFlags.SecondaryTask);
    }

    /// <summary>
    /// Seated picnic base clip, the relaxed counterpart of SitOnGround's two random loops.
    /// </summary>
    public static void SitOnGround_Relaxed(this Ped ped)
    {
        ped.Tasks.PlayAnimation(new AnimationDictionary("amb@world_human_picnic@male@base"),
            "base", 2f, AnimationFlags.Loop | AnimationFlags.SecondaryTask);
    }
    
    /// <summary>
    /// StayInEndFrame replaces Loop, so the clip plays once and the ped holds its last frame.
    /// </summary>
    public static void Hide(this Ped ped)
    {
        ped.Tasks.PlayAnimation(new AnimationDictionary("amb@world_human_bum_wash@male@low@idle_a"),
            "idle_a", 2f, AnimationFlags.StayInEndFrame | AnimationFlags.SecondaryTask);
    }
}
