using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using LSPD_First_Response;
using LSPD_First_Response.Engine.Scripting;
using LSPD_First_Response.Engine.Scripting.Entities;
using LSPD_First_Response.Mod.API;
using CYNOVIA.Common.Double;
using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities;

/// <summary>
/// Extension helpers for cleaning up entities and blips, ending pursuits, stopping fibers, random
/// picks and reading or changing a ped's LSPDFR persona.
/// </summary>
public static class Extensions2 
{
    /// <summary>
    /// Returns true only when the entity existed and was dismissed, so callers can tell whether
    /// anything was handed back to the game.
    /// </summary>
    public static bool DismissIfExists(this Entity entity)
    {
        if (!entity)
        {
            return false;
        }

        entity.Dismiss();
        return true;
    }

    public static bool DeleteIfExists(this Entity entity)
    {
        if (!entity)
        {
            return false;
        }

        entity.Delete();
        return true;
    }

    /// <summary>
    /// Cuffed peds are dismissed rather than deleted so an arrest in progress is not broken; the
    /// return value is true only when the ped was actually deleted.
    /// </summary>
    public static bool DeleteIfNotArrestedElseDismiss(this Ped ped)
    {
        if (!ped)
        {
            return false;
        }

        if (ped.IsCuffed)
        {
            ped.Dismiss();
            return false;
        }

        ped.Delete();
        return true;
    }

    public static bool DeleteIfExists(this Blip blip)
    {
        if (!blip)
        {
            return false;
        }

        blip.Delete();
        return true;
    }

    /// <summary>
    /// Same rule as DeleteIfNotArrestedElseDismiss applied to every ped; invalid entries are
    /// skipped, and the list is always emptied afterwards so it holds no stale handles.
    /// </summary>
    public static void DeleteAllNotArrested<T>(this List<T> list) where T : Ped
    {
        if (list == null || !list.Any())
        {
            return;
        }

        foreach (var item in list)
        {
            if (!item)
            {
                continue;
            }
            
            if (item.IsCuffed)
            {
                item.Dismiss();
                continue;
            }

            item.Delete();
        }

        // Clearing after the loop means a later call on the same list does nothing, even for peds
        // that were only dismissed.
        list.Clear();
    }

    public static void DeleteAll<T>(this List<T> list) where T : Entity
    {
        if (list == null || !list.Any())
        {
            return;
        }

        foreach (var item in list)
        {
            if (!item)
            {
                continue;
            }

            item.Delete();
        }

        list.Clear();
    }

    public static void DeleteAll(this List<Blip> list)
    {
        if (list == null || !list.Any())
        {
            return;
        }

        foreach (var item in list)
        {
            if (!item)
            {
                continue;
            }

            item.Delete();
        }

        list.Clear();
    }

    /// <summary>
    /// Dismissing hands the entities back to the game's own cleanup instead of removing them at
    /// once; the list is emptied either way.
    /// </summary>
    public static void DismissAll<T>(this List<T> list) where T : Entity
    {
        if (list == null || !list.Any())
        {
            return;
        }

        foreach (var item in list)
        {
            if (!item)
            {
                continue;
            }

            item.Dismiss();
        }

        list.Clear();
    }

    /// <summary>
    /// Force end a pursuit if it is still running
    /// </summary>
    /// <param name="pursuit"></param>
    public static void ForceEnd(this LHandle pursuit)
    {
        // Checking that the pursuit is still running first avoids ending a pursuit LSPDFR has
        // already closed.
        if (pursuit != null && Functions.IsPursuitStillRunning(pursuit))
        {
            Functions.ForceEndPursuit(pursuit);
        }
    }

    /// <summary>
    /// Safe abort a game fiber
    /// </summary>
    /// <param name="fiber"></param>
    /// <returns></returns>
    public static bool SafeAbort(this GameFiber fiber)
    {
        // Returns false for a null or finished fiber, so it can be called from cleanup without
        // tracking fiber state.
        if (fiber == null)
        {
            return false;
        }

        if (!fiber.IsAlive)
        {
            return false;
        }

        fiber.Abort();
        Game.LogTrivial($"GameFiber '{fiber.Name}' was aborted.");
        return true;
    }

    /// <summary>
    /// Return a random item of the list.
    /// </summary>
    /// <param name="list">The <see cref="list"/> to select from.</param>
    public static T UseRandom<T>(this IList<T> list)
    {
        // The typed overloads below have no such check and throw from the indexer on an empty list
        // instead.
        if (list == null || list.Count == 0) {
            throw new ArgumentException("The list can't be null or empty.");
        }
        return list[RandomNumberGenerator1.Next(list.Count)];
    }

    /// <summary>
    /// Return a random enum value.
    /// </summary>
    public static T UseRandom<T>(this T enumValue) where T : Enum
    {
        // Ignores the value it is called on and picks uniformly among all declared members; an
        // enum with duplicate values gives those values extra weight.
        var values = Enum.GetValues(typeof(T)).Cast<T>().ToArray();
        return values[RandomNumberGenerator1.Next(values.Length)];
    }

    /// <summary>
    /// Return a random string of a <see cref="Model"/> list.
    /// </summary>
    /// <param name="list"></param>
    public static string UseRandom(this Model[] list) => list[RandomNumberGenerator1.Next(list.Length)].Name;

    /// <summary>
    /// Return a random item of a <see cref="Vector4"/> list.
    /// </summary>
    /// <param name="list"></param>
    public static Vector4 UseRandom(this List<Vector4> list) => list[RandomNumberGenerator1.Next(list.Count)];

    /// <summary>
    /// Return a random item of a <see cref="Model"/> list.
    /// </summary>
    /// <param name="list"></param>
    public static Model UseRandom(this List<Model> list) => list[RandomNumberGenerator1.Next(list.Count)];

    /// <summary>
    /// Return a random item of a <see cref="string"/> list.
    /// </summary>
    /// <param name="list"></param>
    public static string UseRandom(this List<string> list) => list[RandomNumberGenerator1.Next(list.Count)];

    /// <summary>
    /// Return a random item of a <see cref="Color"/> list.
    /// </summary>
    /// <param name="list"></param>
    public static Color UseRandom(this List<Color> list) => list[RandomNumberGenerator1.Next(list.Count)];

    /// <summary>
    /// Convert <see cref="Vector4"/> to <see cref="Vector3"/>
    /// </summary>
    public static Vector3 ToVector3(this Vector4 v) => new(v.X, v.Y, v.Z);

    /// <summary>
    /// Convert 3D Vector to 2D.
    /// </summary>
    /// <param name="v"></param>
    public static Vector2 ToVector2(this Vector3 v) => new(v.X, v.Y);

    /// <summary>
    /// Convert integer number to float number.
    /// </summary>
    /// <param name="value">The number to convert.</param>
    /// <returns>
    /// Floating point number.
    /// </returns>
    public static float ToFloat(this int value) => NativesMC.TO_FLOAT(value);

    /// <summary>
    /// Set the specified <see cref="Vector3"/> position to the ground of the world.
    /// </summary>
    /// <param name="position"></param>
    public static Vector3 HeightToGround(this Vector3 position)
    {
        // GetGroundZ returns null when no ground is found at that spot; the input position is then
        // returned unchanged.
        float? groundPos = World.GetGroundZ(position, false, false);

        if (groundPos != null)
        {
            return new Vector3(position.X, position.Y, (float) groundPos);
        }

        Game.LogTrivial("SetPosToGround failed, probably too far away.");
        return position;
    }

    /// <summary>
    /// Damage car in random places with random intensity on the chassis.
    /// </summary>
    /// <param name="vehicle">The car that has to be damage.</param>
    /// <param name="radius">Damage radius on the chassis.</param>
    /// <param name="amount">Damage amount.</param>
    public static void DamageVehicle(Vehicle vehicle, float radius, float amount)
    {
        vehicle.Model.GetDimensions(out Vector3 min, out Vector3 max);

        // Next's upper bound is exclusive, so each call deforms the vehicle 10 to 44 times.
        var numberOfDamages = RandomNumberGenerator1.Next(10, 45);
        for (var i = 0; i < numberOfDamages; i++)
        {
            // Points are taken inside the model's bounding box so every deformation lands on the
            // body.
            var x = MathHelper.GetRandomSingle(min.X, max.X);
            var y = MathHelper.GetRandomSingle(min.Y, max.Y);
            var z = MathHelper.GetRandomSingle(min.Z, max.Z);
            vehicle.Deform(new Vector3(x, y, z), radius, amount);
        }
    }

    /// <summary>
    /// Play search animation on the ped.
    /// </summary>
    /// <param name="ped"></param>
    public static void PlaySearchAnimation(this Ped ped)
    {
        // Runs on its own fiber because the waits below would otherwise block the caller.
        GameFiber.StartNew(delegate
        {
            if (ped)
            {
                try
                {
                    var enterTask = ped.Tasks.PlayAnimation("amb@medic@standing@tendtodead@enter", "enter", 10000, 1f, -1f, 0f, AnimationFlags.None);
                    // Moves on just before the enter clip finishes so there is no idle gap before
                    // the looping pose.
                    GameFiber.WaitUntil(() => enterTask.CurrentTimeRatio > 0.95f);

                    ped.Tasks.PlayAnimation("amb@medic@standing@tendtodead@base", "base", 2f, AnimationFlags.Loop);
                    // Upper-body secondary task so the search plays over the looping kneel base.
                    var task = ped.Tasks.PlayAnimation("anim@gangops@facility@servers@bodysearch@", "player_search", 15000, 4f, -4f, 0.1f, AnimationFlags.SecondaryTask | AnimationFlags.UpperBodyOnly);
                    GameFiber.WaitUntil(() => task.CurrentTimeRatio > 0.65f);
                    ped.Tasks.PlayAnimation("amb@medic@standing@tendtodead@exit", "exit", 4f, AnimationFlags.None).WaitForCompletion(15000);
                }
                catch (Exception e)
                {
                    Game.LogTrivial($"Error in PlaySearchAnimation -> {e}"); 
                }
            }
        }, "SearchAnimation");
    }

    /// <summary>
    /// Ped enter vehicle.
    /// </summary>
    /// <param name="ped">Ped to enter to vehicle</param>
    /// <param name="vehicle">Vehicle to be entered by Ped</param>
    /// <param name="seat">seat index to sit in (-1 is driver seat)</param>
    public static void EnterVehicle(this Ped ped, Vehicle vehicle, int seat)
    {
        // The enter task runs in the background for up to 8 seconds; the check below runs after it.
        if (ped && vehicle)
            GameFiber.StartNew(() =>
            {
                ped.Tasks.EnterVehicle(vehicle, seat).WaitForCompletion(8000);

                // Warps the ped in if it is not seated by then, so the ped always ends up in the
                // vehicle.
                if (ped && vehicle && !ped.IsInVehicle(vehicle, false))
                    ped.WarpIntoVehicle(vehicle, seat);
            });
    }

    /// <summary>
    /// Converts a Ped to a Suspect
    /// </summary>
    /// <param name="ped"></param>
    /// <param name="isWanted"></param>
    public static void SetWanted(this Ped ped, bool isWanted = true)
    {
        // LSPDFR personas are read, changed and written back; the change only takes effect after
        // SetPersonaForPed.
        var persona = Functions.GetPersonaForPed(ped);
        persona.Wanted = isWanted;
        Functions.SetPersonaForPed(ped, persona);
    }

    /// <summary>
    /// Get Ped's name firstname and lastname.
    /// </summary>
    /// <param name="ped"></param>
    public static string GetFullName(this Ped ped) => Functions.GetPersonaForPed(ped).FullName;

    /// <summary>
    /// Get Ped's firstname.
    /// </summary>
    /// <param name="ped"></param>
    public static string GetFirstName(this Ped ped) => Functions.GetPersonaForPed(ped).Forename;

    /// <summary>
    /// Get Ped's lastname.
    /// </summary>
    /// <param name="ped"></param>
    public static string GetLastName(this Ped ped) => Functions.GetPersonaForPed(ped).Surname;

    /// <summary>
    /// Get the specified ped's gender
    /// </summary>
    /// <param name="ped"></param>
    public static string GetGender2(this Ped ped)
    {
        var gender = Functions.GetPersonaForPed(ped).Gender;

        // Any gender value other than Male or Female is reported as "binary".
        return gender switch
        {
            Gender.Male => Gender.Male.ToString().ToLower(),
            Gender.Female => Gender.Female.ToString().ToLower(),
            _ => "binary"
        };
    }

    /// <summary>
    /// Get Ped's birthday.
    /// </summary>
    /// <param name="ped"></param>
    public static string GetBirthday(this Ped ped)
    {
        if (!ped)
        {
            // A fixed placeholder date is returned for an invalid ped.
            return "09/09/2001";
        }

        var persona = Functions.GetPersonaForPed(ped);
        var date = persona.Birthday.Date;
        // US month/day/year order without zero padding, for example 3/7/1990.
        return $"{date.Month}/{date.Day}/{date.Year}";
    }

    /// <summary>
    /// Set teen age on ped.
    /// </summary>
    /// <param name="ped"></param>
    public static void SetAgeMinor(this Ped ped)
    {
        var persona = Functions.GetPersonaForPed(ped);

        // Next's upper bound is exclusive, so the birth year is 15 or 16 years ago; with the same
        // month and day, GetAge then reports 14 to 16. AddYears turns February 29 into the 28th
        // in a year that is not a leap year.
        persona.Birthday = persona.Birthday.Date.AddYears(RandomNumberGenerator1.Next(DateTime.Now.Year - 16, DateTime.Now.Year - 14)
            - persona.Birthday.Year);
        Functions.SetPersonaForPed(ped, persona);

        Game.LogTrivial($"Birthday: {persona.Birthday:MM-dd-yyyy}, Age: {ped.GetAge()}");
    }

    /// <summary>
    /// Get Ped's age
    /// </summary>
    /// <param name="ped"></param>
    public static int GetAge(this Ped ped)
    {
        var birthday = Functions.GetPersonaForPed(ped).Birthday.Date;
        var age = DateTime.Today.Year - birthday.Year;
        // One year less while this year's birthday is still to come.
        return birthday.AddYears(age) > DateTime.Today ? age - 1 : age;
    }

    /// <summary>
    /// Get Ped's age (but rounded to ten)
    /// </summary>
    /// <param name="ped"></param>
    public static int GetRoundAge(this Ped ped)
    {
        var age = ped.GetAge();
        var n = age % 10;

        // Rounds half up to the nearest ten: 34 gives 30 and 35 gives 40.
        if (n >= 5)
        {
            return (int) Math.Ceiling(age / 10d) * 10;
        }

        return age / 10 * 10;
    }

    /// <summary>
    /// Get the specified ped's model.
    /// </summary>
    /// <param name="ped">The ped to return the model.</param>
    public static string GetModel(this Ped ped) => ped.Model.Name;

    public static void Mugshot2(this Ped ped)
    {
        GameFiber.StartNew(delegate
        {
            // The headshot is built on its own fiber because the game needs several frames to make
            // it ready.
            uint headshot = NativeFunction.Natives.RegisterPedheadshot<uint>(ped);
            var maxPasses = 8000;
            var i = 0;

            // The counter goes up once per loop pass, so this stops after about 8000 passes, not a
            // fixed 8 seconds.
            while (!NativeFunction.Natives.IsPedheadshotReady<bool>(headshot) && maxPasses >= i)
            {
                GameFiber.Yield();
                GameFiber.Wait(1);
                i++;
            }

            // If the headshot never became ready, no notification is shown; the handle is
            // unregistered either way.
            if (NativeFunction.Natives.IsPedheadshotReady<bool>(headshot))
            {
                string photo = NativeFunction.Natives.GetPedheadshotTxdString<string>(headshot);
                // The headshot texture dictionary and texture share the same name, so the same
                // string is passed for both.
                Game.DisplayNotification(photo, photo, "Mugshot of Suspect", "", "");
            }
            NativeFunction.Natives.UNREGISTER_PEDHEADSHOT(headshot);
        });
    }
}
