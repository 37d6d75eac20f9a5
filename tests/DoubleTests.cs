/*
 * Exercises the CYNOVIA.Common.Double helpers against the stubbed game. Each test places the
 * player, spawns peds or vehicles, clears Game.Log and drives the code under test, then asserts on
 * the subtitle, notification, blip and native-call lines that were logged. Work that finishes
 * later is checked with WaitFor polls rather than at once, and some tests sleep so that unwanted
 * extra lines would have time to show. Game.Log and the player are shared by all tests, so several
 * tests move the player to their own spot, such as x = 500, 1000 or 1100.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CYNOVIA.Common.Double;
using Rage;
using Xunit;
using static CYNOVIA.Common.Tests.TestWorld;

namespace CYNOVIA.Common.Tests
{
    public class DoubleTests
    {
        /// <summary>
        /// Only subtitle lines count, so native calls and other output logged between presses don't
        /// disturb the order checks.
        /// </summary>
        private static string[] Subtitles() => Game.Log.Where(l => l.StartsWith("Subtitle: ")).ToArray();

        /// <summary>
        /// One key press followed by one Process pass, so each call gives the dialogue system a
        /// single chance to react to Y.
        /// </summary>
        private static void PressY(DialogueSystem dialogues)
        {
            Game.PressKey(Keys.Y);
            dialogues.Process();
        }

        [Fact]
        public void Dialogue_ShowsLinesInOrderWithinFourUnits_ThenRunsTheEndActionOnce()
        {
            PlayerPed.Position = Vector3.Zero;
            var ped = new Ped("a_m_y_business_01", new Vector3(10f, 0f, 0f), 0f);
            var dialogues = new DialogueSystem();
            var ends = 0;
            dialogues.AddRegister(ped, new SingleDialogue("d1", null, "one", "two", "three"));
            dialogues.OnDialogueEnd("d1", () => ends++);
            Game.ClearLog();

            // The ped stands 10 units from the player at the origin, outside the four-unit range,
            // so this press shows nothing.
            PressY(dialogues);
            Assert.Empty(Subtitles());

            // At x = 7 the ped is 3 units away. Five presses for three lines show each line once
            // in order, and the two extra presses neither repeat a line nor run the end action
            // again.
            PlayerPed.Position = new Vector3(7f, 0f, 0f);
            for (var i = 0; i < 5; i++) PressY(dialogues);

            Assert.Equal(new[] { "Subtitle: one", "Subtitle: two", "Subtitle: three" }, Subtitles());
            Assert.Equal(1, ends);
            // Turning the ped toward the player is polled for rather than asserted at once.
            Assert.True(WaitFor(() => Lines($"TaskTurnPedToFaceEntity({ped}, ").Any()));
        }

        [Fact]
        public void Dialogue_PassesOverAFalseCondition_AndRemoveTakesEveryRegistration()
        {
            PlayerPed.Position = new Vector3(500f, 0f, 0f);
            var dialogues = new DialogueSystem();
            dialogues.Add(new SingleDialogue("closed", () => false, "never"));
            dialogues.Add(new SingleDialogue("open", null, "open line"));
            // Both points lie within four units of the player at (500, 0, 0), 1 and 2 units away.
            // The closed entry's false condition passes it over, so the open one speaks.
            dialogues.Register(new Vector3(500f, 1f, 0f), "closed");
            dialogues.Register(new Vector3(502f, 0f, 0f), "open");
            dialogues.Add(new SingleDialogue("gone", null, "gone line"));
            // The same id is registered at two places, so Remove must drop both registrations for
            // the later press at x = 700 to show nothing.
            dialogues.Register(new Vector3(600f, 0f, 0f), "gone");
            dialogues.Register(new Vector3(700f, 0f, 0f), "gone");
            Game.ClearLog();

            PressY(dialogues);
            Assert.Equal(new[] { "Subtitle: open line" }, Subtitles());

            dialogues.Remove("gone");
            PlayerPed.Position = new Vector3(700f, 0f, 0f);
            PressY(dialogues);
            // The log wasn't cleared, so the one line still seen is the open line from the first
            // press.
            Assert.Equal(new[] { "Subtitle: open line" }, Subtitles());
        }

        [Fact]
        public void DistanceWarner_PlayerWhoStaysInside_GetsTheCallbackAndTheWarnerGoesOff()
        {
            PlayerPed.Position = new Vector3(1000f, 0f, 0f);
            // The ped is 2 units from the player, inside the 5-unit radius, and the player never
            // moves. After 300 ms the callback must therefore run once and warnerIsOn must turn
            // false.
            var ped = new Ped("a_m_y_business_01", new Vector3(1002f, 0f, 0f), 0f);
            var warner = new DistanceWarner(ped);
            var calls = 0;
            Game.ClearLog();

            warner.WarnerOn(() => calls++, 5f, 300, Color.Orange);

            Assert.True(WaitFor(() => calls == 1 && !warner.warnerIsOn));
            // Gives a second warning or blip time to appear before the single-line checks.
            Thread.Sleep(300);
            Assert.Single(Lines("Keep your distance"));
            Assert.Single(Lines("created at (1002, 0, 0), radius 5"));
            Assert.NotEmpty(Lines("flashes every 500 ms for 300 ms"));
            Assert.NotEmpty(Lines("You were too close"));

            // Switched on again, it waits the full time before its callback.
            var clock = Stopwatch.StartNew();
            warner.WarnerOn(() => calls++, 5f, 1000, Color.Orange);
            Assert.True(WaitFor(() => calls == 2));
            // The 1000 ms run can't end before about 900 ms, which shows that switching on again
            // starts the timer afresh. The 5000 ms bound leaves room for thread scheduling.
            Assert.InRange(clock.ElapsedMilliseconds, 900, 5000);
        }

        [Fact]
        public void DistanceWarner_PlayerWhoLeaves_IsPraisedAndNoCallbackRuns()
        {
            PlayerPed.Position = new Vector3(1100f, 0f, 0f);
            var ped = new Ped("a_m_y_business_01", new Vector3(1102f, 0f, 0f), 0f);
            var warner = new DistanceWarner(ped);
            var calls = 0;
            Game.ClearLog();

            warner.WarnerOn(() => calls++, 5f, 1000, Color.Orange);
            // Waiting for the blip proves the warner is running before the player moves to x =
            // 1200, 98 units from the ped and outside the 5-unit radius.
            Assert.True(WaitFor(() => Lines("created at (1102, 0, 0), radius 5").Any()));
            PlayerPed.Position = new Vector3(1200f, 0f, 0f);

            Assert.True(WaitFor(() => Lines("Good job").Any()));
            // The count is read with the warner off and must still be 0, because no callback runs
            // for a player who left.
            warner.WarnerOff();
            Assert.Equal(0, calls);
        }

        [Fact]
        public void LocationUpdater_NarrowsTheArea_ThenFixesARedBlipOnTheEntity()
        {
            var suspect = new Ped("a_m_y_business_01", new Vector3(0f, 3000f, 0f), 0f);
            var updater = new LocationUpdater(suspect, 1, 2);
            Game.ClearLog();

            updater.Start();

            // Allows up to 30 seconds for the whole run to finish on its own.
            Assert.True(WaitFor(() => updater.HasStarted && !updater.IsRunning, 30000));
            // Keeps the blip names, meaning the text before " created", of lines that match the
            // creation text and of blips that were also given the colour.
            string[] Blips(string created, string colour) =>
                Lines(created).Select(l => l.Substring(0, l.IndexOf(" created"))).Where(b => Lines(b + " colour " + colour).Any()).ToArray();
            // The test expects at least one yellow 80-radius area, exactly four green-yellow
            // 64-radius areas and one red blip on the suspect.
            Assert.NotEmpty(Blips("radius 80", "Yellow"));
            Assert.Equal(4, Blips("radius 64", "GreenYellow").Length);
            var red = Assert.Single(Blips($"created on {suspect}", "Red"));

            // Aborting must delete the red blip left on the suspect.
            updater.SafeAbort();
            Assert.NotEmpty(Lines(red + " deleted"));

            // Without the narrowing phase the search area keeps updating.
            var plain = new LocationUpdater(suspect, 0, 1, enableEasyLocationUpdater: false) { UpdateInternalMax = 20 };
            Game.ClearLog();
            plain.Start();
            Thread.Sleep(500);
            plain.SafeAbort();
            Assert.True(Lines("radius 80").Length > 5);
            Assert.Empty(Lines("GreenYellow"));
        }

        [Fact]
        public void MissingPetLocations_GiveTheNearestSpot_AndARandomOneOfThem()
        {
            var spot = MissingPetLocations.GetRandomLocation();
            // Standing on a spot chosen at random, the nearest spot must be that same one, W
            // included.
            PlayerPed.Position = new Vector3(spot.X, spot.Y, spot.Z);

            Assert.Equal(spot, MissingPetLocations.GetNearestLocation());
            PlayerPed.Position = new Vector3(47f, 6598f, 31f);
            // From (47, 6598, 31), the nearest spot's W must equal 225.06 exactly as a float.
            Assert.Equal(225.06f, MissingPetLocations.GetNearestLocation().W);
        }

        [Fact]
        public void Notifications_PostToTheFeedAndShowBigMessages()
        {
            PlayerPed.Position = Vector3.Zero;
            Game.ClearLog();

            Notifications.CalloutMessage(new Vector3(250f, 130f, 0f), "Robbery", "Armed");
            Notifications.Short("short text");
            Notifications.Dispatch("dispatch text");
            Notifications.BigMessage("Title", "Sub");
            Notifications.ColoredShard("Shard");

            // The callout message is polled for, and the other posts are checked once it has
            // appeared.
            Assert.True(WaitFor(() => Lines("Call: ~b~Robbery~s~\nLocation: ~y~Road 2-1\n~c~Armed~s~").Any()));
            Assert.NotEmpty(Lines("ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME(\"short text\")"));
            Assert.NotEmpty(Lines("END_TEXT_COMMAND_THEFEED_POST_MESSAGETEXT(\"web_lossantospolicedept\", \"web_lossantospolicedept\", False, 0, \"MCCallouts\", \"Dispatch\")"));
            Assert.NotEmpty(Lines("END_TEXT_COMMAND_THEFEED_POST_MESSAGETEXT(\"CHAR_CALL911\", \"CHAR_CALL911\", False, 0, \"DISPATCH\", \"EMERGENCY CALL\")"));
            Assert.NotEmpty(Lines("BigMessage Rankup: Title | Sub | rank 1 (7000 ms)"));
            Assert.NotEmpty(Lines("BigMessage ColoredShard: Shard |  | White on EndScreenBg (5000 ms)"));
        }

        [Fact]
        public void RandomInfos_HandsOutEveryHintOnce_AndNoneWhileTheSuspectIsGone()
        {
            var suspect = new Ped("a_m_y_business_01", Vector3.Zero, 0f);
            // Speed is in meters per second, so 20 × 3.6 gives the 72 km/h in the speed hint.
            var car = new Vehicle("sultan", Vector3.Zero, 0f) { LicensePlate = "12ABC345", PrimaryColor = Color.Red, Speed = 20f, IsStolen = true };
            suspect.WarpIntoVehicle(car, -1);
            var infos = new RandomInfos(suspect, car);
            var hints = infos.Infos.ToList();
            // Reflection on the private nextMessageTime lets the test make the next hint due at
            // once instead of waiting.
            var due = typeof(RandomInfos).GetField("nextMessageTime", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.Equal(8, hints.Count);
            Assert.Contains("The suspect's vehicle license plate is ~y~12ABC345.", hints);
            Assert.Contains("The suspect's vehicle is driving at ~o~72 km/h.", hints);
            Assert.Contains("The suspect's vehicle is ~r~stolen.", hints);
            Game.ClearLog();

            infos.Process();
            // The second Process comes before the next hint is due, so only one notification
            // appears.
            infos.Process();
            Assert.Single(Lines("Notification: Dispatch | Info"));

            suspect.Delete();
            // With the suspect deleted, a new RandomInfos builds no hints, and the existing one
            // posts nothing even when a hint is due.
            Assert.Empty(new RandomInfos(suspect, car).Infos);
            due.SetValue(infos, DateTime.MinValue);
            infos.Process();
            Assert.Single(Lines("Notification: Dispatch | Info"));

            infos.Suspect = new Ped("a_m_y_business_01", Vector3.Zero, 0f);
            // Ten due passes are run for the seven hints left. Together with the hint posted
            // earlier, the shown texts must equal all eight hints in any order, and the list ends
            // empty, so no hint repeats.
            for (var i = 0; i < 10; i++)
            {
                due.SetValue(infos, DateTime.MinValue);
                infos.Process();
            }
            // Keeps the text after "Info | " and drops the icon suffix, so the result compares
            // with the Infos strings.
            var shown = Lines("Notification: Dispatch | Info | ").Select(l => l.Substring(l.IndexOf("Info | ") + 7).Replace(" [web_lossantospolicedept/web_lossantospolicedept]", "")).ToList();
            Assert.Equal(hints.OrderBy(h => h), shown.OrderBy(h => h));
            Assert.Empty(infos.Infos);
        }

        [Fact]
        public void RequirementChecker_ReportsEveryMissingOrOutdatedItemInOneBlock()
        {
            var previous = Directory.GetCurrentDirectory();
            // A fresh temporary folder becomes the current directory, so the checker's relative
            // file paths resolve inside it.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                Directory.SetCurrentDirectory(folder);
                var checker = new RequirementChecker();
                // An empty file at each FileRequirement's first path satisfies every default
                // requirement.
                foreach (var requirement in checker.Requirements.Cast<FileRequirement>())
                    File.WriteAllText(requirement.FilePaths[0], "");
                Game.ClearLog();

                Assert.True(checker.Verify());
                Assert.False(checker.HasErrors);
                Assert.Empty(Lines("FATAL ERROR"));

                File.WriteAllText("noversion.dll", "");
                var dll = typeof(Game).Assembly.Location;
                checker.Requirements.Add(new FileRequirement("missing.txt"));
                checker.Requirements.Add(new SoftwareRequirement(dll, new Version(999, 0)));
                checker.Requirements.Add(new SoftwareRequirement("noversion.dll", new Version(1, 0)));

                Assert.False(checker.Verify());
                Assert.True(checker.HasErrors);
                // All three problems must come out as one FATAL ERROR block, in the order the
                // requirements were added.
                var block = Game.Log.Where(l => new[] { "FATAL", "/FATAL", "Missing", "Outdated", "ERROR:" }.Any(l.StartsWith));
                Assert.Equal(new[] { "FATAL ERROR", "Missing file: missing.txt", $"Outdated file: {dll} 1.0.0.0 < 999.0", "ERROR: Unknown version: noversion.dll", "/FATAL ERROR" }, block);
                Assert.NotEmpty(Lines("Requirement(s) missing!"));

                // The folder holds no translation files for language xx, so the check fails and
                // sets HasErrors.
                Assert.False(checker.VerifyTranslations("xx"));
                Assert.True(checker.HasErrors);
                Assert.NotEmpty(Lines("[CYNOVIA]: For xx XML missing: "));
                Assert.NotEmpty(Lines("Translation(s) are missing!"));
            }
            finally
            {
                // The current directory is process-wide, so it is restored even when an assertion
                // fails.
                Directory.SetCurrentDirectory(previous);
            }
        }

        [Fact]
        public void DeadChecker_CountsADeathOnce_AndNotForAPedDeletedDuringTheWait()
        {
            var suspect = new Ped("a_m_y_business_01", Vector3.Zero, 0f);
            var checker = new STPDeadChecker(suspect, true);
            Game.ClearLog();

            suspect.Kill();
            // The first Process notices the death, and the verdict arrives later, hence WaitFor.
            checker.Process();
            Assert.True(WaitFor(() => checker.IsPedReallyDead));
            checker.Process();
            // A second Process after the death, followed by a 1.3 s wait, must not report the
            // death again.
            Thread.Sleep(1300);
            Assert.Single(Lines("The Suspect has died."));

            var other = new Ped("a_m_y_business_01", Vector3.Zero, 0f);
            var otherChecker = new STPDeadChecker(other);
            other.Kill();
            otherChecker.Process();
            // The ped is deleted while the checker is still waiting, so the checker unlocks
            // without declaring the ped dead.
            other.Delete();
            Assert.True(WaitFor(() => !otherChecker.LockDeadChecker));
            Assert.False(otherChecker.IsPedReallyDead);
        }

        [Fact]
        public void SerialNumbers_OfBothClasses_FollowTheirFiveFormats()
        {
            var formats = new[]
            {
                @"^(GLOCK|SIG|COLT|S&W|HK|FN|BER|REM|WIN|RUG|KHR|MOSS|SAI|DD|BCM|LMT)\d{6}$", @"^[A-HJ-NPR-Z]{3}\d{4}$",
                @"^\d{3}-\d{5}$", @"^[MN]\d{7}$", @"^[A-Z]\d{3}[A-HJ-NPR-Z]{2}$"
            };
            // Both SerialNumber classes must produce the same five formats.
            foreach (var generate in new Func<string>[] { SerialNumber.GenerateFirearmSerial, Utilities.SerialNumber.GenerateFirearmSerial })
            {
                // Each of the 300 serials must fit some format, and each format must turn up among
                // them.
                var serials = Enumerable.Range(0, 300).Select(_ => generate()).ToList();
                Assert.All(serials, s => Assert.Contains(formats, f => Regex.IsMatch(s, f)));
                Assert.All(formats, f => Assert.Contains(serials, s => Regex.IsMatch(s, f)));
            }

            // "Beretta" gives the BERE prefix, and lower-case "fn" gives upper-case FN, each
            // followed by five digits.
            Assert.Matches(@"^BERE\d{5}$", SerialNumber.GenerateManufacturerSerial("Beretta"));
            Assert.Matches(@"^FN\d{5}$", Utilities.SerialNumber.GenerateManufacturerSerial("fn"));
        }

        [Fact]
        public void Helper_LogsWithItsPrefixes()
        {
            Game.ClearLog();
            Helper.Log("a");
            Helper.LogMCMenu("b");
            // Only lines starting with [ are compared, so other log output is ignored.
            Assert.Equal(new[] { "[CYNOVIA]: a", "[-MCMenu-]: b" }, Game.Log.Where(l => l.StartsWith("[")));
        }
    }
}
