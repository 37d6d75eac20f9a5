/*
 * Keeps a ped performing a named scenario by starting it once, then running a background fiber
 * that every 2000 ms restarts it whenever the ped has no task or its task was aborted or
 * interrupted. IsStarted guards both calls, so a repeated start or stop does nothing. Stopping
 * aborts the fiber, then clears the ped's tasks if the ped still exists. The constructors only
 * store the ped and the name, so nothing runs until StartLoopedScenario is called.
 */
using Rage;
using CYNOVIA.Common.Utilities;

namespace CYNOVIA.Common.Utilities
{
    public class LoopedScenario
    {
        public GameFiber GF_Main { get; set; }
        public Rage.Ped Ped { get; set; }
        public string ScenarioName { get; set; }

        public bool IsStarted { get; set; }

        public void StartLoopedScenario()
        {
            if (IsStarted)
                return;

            IsStarted = true;

            NativesMC.TASK_START_SCENARIO_IN_PLACE(Ped, ScenarioName, 0, false);
            GF_Main = GameFiber.ExecuteNewWhile(() =>
            {
                if (Ped
                    &&
                    (
                        Ped.Tasks.CurrentTaskStatus == TaskStatus.NoTask
                        || Ped.Tasks.CurrentTaskStatus == TaskStatus.Aborted
                        || Ped.Tasks.CurrentTaskStatus == TaskStatus.Interrupted
                    )
                )
                {
                    NativesMC.TASK_START_SCENARIO_IN_PLACE(Ped, ScenarioName, 0, false);
                }

                // This wait sets how long the ped can stay idle before the scenario is restarted.
                GameFiber.Wait(2000);

            }, "LoopedScenario", () => true);

        }

        public void StopLoopedScenario()
        {
            if (!IsStarted)
                return;

            GF_Main.SafeAbort();
            IsStarted = false;
            if (Ped)
                Ped.Tasks.ClearImmediately();
        }

        public LoopedScenario(Rage.Ped ped, string scenarioName)
        {
            Ped = ped;
            ScenarioName = scenarioName;
        }

        public LoopedScenario(Rage.Ped ped, EScenarios scenarioName)
        {
            Ped = ped;
            ScenarioName = scenarioName.ToString();
        }

    }
}
