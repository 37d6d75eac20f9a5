/*
 * Shows the setup order for DialogueSystem: a dialogue is built from speaker-formatted lines,
 * added, then registered at a position, and an end callback is attached by its ID.
 */
using Rage;
using CYNOVIA.Common.Utilities;
using CYNOVIA.Common;
using CYNOVIA.Common.Double;
using System;

namespace CYNOVIA.Common.Double
{
    class Example
    {
        //In Method
        internal void Main()
        {
            //Main dialogue
            SingleDialogue WelcomeDialogue = new SingleDialogue("1", null,
            SingleDialogue.Detective("Hallo, I bims, Detective"),
            SingleDialogue.You("Allo, "),
            SingleDialogue.Generic("", "Seppl", "I will eins Brötchen"));

            DialogueSystem dialogueHandler = new DialogueSystem();

            //Register dialogue
            dialogueHandler.Add(WelcomeDialogue);

            //select position for dialogue 
            dialogueHandler.Register(Vector3.Zero, "1");

            //when dialouge is finished call method
            dialogueHandler.OnDialogueEnd("1", () => { });

            // Were this dialogue added and registered, its condition returning false would make
            // GetClosest skip it every time, so it would never play.
            SingleDialogue ConditionalDialogue = new SingleDialogue(
            "1",() => false,
            SingleDialogue.Detective("Hallo, I bims, Detective"),
            SingleDialogue.You("Allo, "),
            SingleDialogue.Generic("", "Seppl", "I will eins Brötchen"));
        }
    }
}
