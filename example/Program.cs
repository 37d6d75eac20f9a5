// The short example: one dialogue of three lines at a ped a few units from the player, played by
// pressing Y, on the stand-ins of the game (stubs/).
using System;
using System.Linq;
using System.Windows.Forms;
using CYNOVIA.Common.Double;
using Rage;

internal static class Program
{
    private static void Main()
    {
        var witness = new Ped("a_m_y_business_01", new Vector3(2f, 1f, 0f), 180f);
        var dialogues = new DialogueSystem();
        var ended = false;
        dialogues.AddRegister(witness, new SingleDialogue("witness", null,
            SingleDialogue.You("Did you see what happened?"),
            SingleDialogue.Witness("A red car drove off towards the beach."),
            SingleDialogue.You("Thank you, that helps.")));
        dialogues.OnDialogueEnd("witness", () => ended = true);

        while (!ended)
        {
            Game.PressKey(Keys.Y);
            dialogues.Process();
        }

        Console.WriteLine();
        foreach (var line in Game.Log.Where(l => l.StartsWith("Subtitle: "))) Console.WriteLine(line);
        Console.WriteLine("The dialogue has ended.");
    }
}
