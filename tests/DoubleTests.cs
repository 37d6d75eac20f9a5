using System;
using System.Linq;
using System.Windows.Forms;
using CYNOVIA.Common.Double;
using Rage;
using Xunit;

namespace CYNOVIA.Common.Tests
{
    public class DoubleTests
    {
        private static Ped Player => Game.LocalPlayer.Character;
        private static string[] Subtitles() => Game.Log.Where(l => l.StartsWith("Subtitle: ")).ToArray();

        private static void PressY(DialogueSystem dialogues)
        {
            Game.PressKey(Keys.Y);
            dialogues.Process();
        }

        [Fact]
        public void Dialogue_ShowsLinesInOrderWithinFourUnits_ThenRunsTheEndActionOnce()
        {
            Player.Position = Vector3.Zero;
            var ped = new Ped("a_m_y_business_01", new Vector3(10f, 0f, 0f), 0f);
            var dialogues = new DialogueSystem();
            var ends = 0;
            dialogues.AddRegister(ped, new SingleDialogue("d1", null, "one", "two", "three"));
            dialogues.OnDialogueEnd("d1", () => ends++);
            Game.ClearLog();

            PressY(dialogues);
            Assert.Empty(Subtitles());

            Player.Position = new Vector3(7f, 0f, 0f);
            for (var i = 0; i < 5; i++) PressY(dialogues);

            Assert.Equal(new[] { "Subtitle: one", "Subtitle: two", "Subtitle: three" }, Subtitles());
            Assert.Equal(1, ends);
        }
    }
}
