/*
 * Keeps a list of dialogues and a list of registrations that place a dialogue's ID at a world
 * position, optionally tied to a ped. Dialogues must be added before they are registered, because
 * Register looks the ID up and throws when it is missing. On each Process call where the Y key
 * reports down, it picks the nearest unfinished registration whose dialogue condition passes and
 * shows that registration's next line as a subtitle. After the last line it marks the registration
 * played and runs any end action stored for that ID.
 */
using CYNOVIA.Common.Utilities;
using Rage;
using System;
using System.Collections.Generic;
using System.Linq;
namespace CYNOVIA.Common.Double
{
    public class DialogueSystem
    {
        private static Ped Player => Game.LocalPlayer.Character;
        /// <summary>
        /// Dialogue definitions looked up by ID; every lookup takes the first match, so a repeated
        /// ID hides later entries.
        /// </summary>
        private List<SingleDialogue> singleDialogues;
        /// <summary>
        /// One entry per Register call; the same dialogue can be placed at several spots, each with
        /// its own line counter.
        /// </summary>
        private List<DialogueRegistration> dialogueRegistrations;

        public DialogueSystem()
        {
            singleDialogues = new List<SingleDialogue>();
            dialogueRegistrations = new List<DialogueRegistration>();
        }

        public void AddRegister(Ped ped, SingleDialogue singleDialogue)
        {
            // Registriert den Dialog.
            Add(singleDialogue);
            Register(ped, singleDialogue.ID);
        }

        public void Add(SingleDialogue singleDialogue)
        {
            // Registriert den Dialog.
            singleDialogues.Add(singleDialogue);
        }

        public void Register(Ped ped, string dialogueId)
        {
            // Suche den Dialog anhand der ID.
            SingleDialogue dialogue = singleDialogues.FirstOrDefault(item => item.ID == dialogueId);
            if (dialogue == null)
            {
                throw new ArgumentException("Es existiert kein Dialog mit der ID!");
            }

            // The ped's position is stored as it is now; distance checks in Process and GetClosest
            // use this stored point, not wherever the ped moves later.
            dialogueRegistrations.Add(new DialogueRegistration(dialogueId, ped.Position, ped));
        }


        public void Register(Vector3 position, string dialogueId)
        {
            // Suche den Dialog anhand der ID.
            SingleDialogue dialogue = singleDialogues.FirstOrDefault(item => item.ID == dialogueId);
            if (dialogue == null)
            {
                throw new ArgumentException("Es existiert kein Dialog mit der ID!");
            }

            dialogueRegistrations.Add(new DialogueRegistration(dialogueId, position, null));
        }

        /// <summary>
        /// Keyed by dialogue ID; Dictionary.Add throws if a second end action is given for the same
        /// ID.
        /// </summary>
        private Dictionary<string, Action> DialogueEndActions = new Dictionary<string, Action>();
        public void OnDialogueEnd(string dialogueId, Action endAction)
        {

            DialogueEndActions.Add(dialogueId, endAction);
        }

        public void Process()
        {
            if (!Game.IsKeyDown(System.Windows.Forms.Keys.Y))
                return;

            DialogueRegistration dialogRegistrierung = GetClosest();
            if (dialogRegistrierung == null)
            {
                return;
            }

            // Only the nearest eligible registration is tried, so nothing plays unless the player
            // is within 4 units of its stored position.
            if (Player.DistanceTo(dialogRegistrierung.Position) >= 4f)
            {
                return;
            }

            SingleDialogue dialog = singleDialogues.First(item => item.ID == dialogRegistrierung.ID);
            if (!dialogRegistrierung.IsPlaying)
            {
                dialogRegistrierung.IsPlaying = true;
                // The constructor leaves CurrentLine at -1, so the first press sets it to 0 before
                // a line is read.
                dialogRegistrierung.CurrentLine = 0;
            }

            // Lines must hold at least one entry, since index 0 is read on the first press.
            HudHelpers.DisplaySubtitle(dialog.Lines[dialogRegistrierung.CurrentLine]);
            if (dialogRegistrierung.AssignedPed && dialogRegistrierung.AssignedPed.IsAlive)
            {
                TalkNFace.Start(dialogRegistrierung.AssignedPed);
            }

            dialogRegistrierung.CurrentLine++;

            if (dialogRegistrierung.CurrentLine >= dialog.Lines.Length && !dialogRegistrierung.HasPlayed)
            {
                dialogRegistrierung.HasPlayed = true;
                if (DialogueEndActions.ContainsKey(dialogRegistrierung.ID))
                {
                    DialogueEndActions[dialogRegistrierung.ID].Invoke();
                }
            }
        }

        private DialogueRegistration GetClosest()
        {
            DialogueRegistration closestDialogueRegistration = null;
            foreach (DialogueRegistration dialogue in dialogueRegistrations.Where(item => !item.HasPlayed))
            {
                SingleDialogue dialog = singleDialogues.FirstOrDefault(d => d.ID == dialogue.ID);

                // A null Condition counts as always true; a registration whose dialogue is not
                // found is not filtered out here.
                if (dialog != null && dialog.Condition != null && !dialog.Condition())
                {
                    continue;
                }

                // Strict greater-than keeps the earlier registration when two are equally far
                // away.
                if (closestDialogueRegistration == null || closestDialogueRegistration.Position.DistanceTo(Player) > dialogue.Position.DistanceTo(Player))
                {
                    closestDialogueRegistration = dialogue;
                }
            }

            return closestDialogueRegistration;
        }


        /// <summary>
        /// Removes the dialogue and every registration with that ID.
        /// </summary>
        public void Remove(string dialogueId)
        {
            SingleDialogue dialogue = singleDialogues.FirstOrDefault(item => item.ID == dialogueId);
            if (dialogue == null)
            {
                return;
            }

            singleDialogues.Remove(dialogue);

            // End actions stored for this ID are left in place.
            dialogueRegistrations.RemoveAll(item => item.ID == dialogueId);
        }


        #region Private Classes
        private class DialogueRegistration
        {
            public string ID { get; private set; }
            public bool IsPlaying { get; set; }
            public bool HasPlayed { get; set; }
            public int CurrentLine { get; set; }
            public Vector3 Position { get; set; }

            public Ped AssignedPed { get; set; }

            public DialogueRegistration(string id, Vector3 position, Ped assignedPed)
            {
                ID = id;
                Position = position;
                AssignedPed = assignedPed;
                IsPlaying = false;
                HasPlayed = false;
                CurrentLine = -1;
            }
        }
        #endregion
    }
}
