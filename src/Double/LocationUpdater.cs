/*
 * Shows a moving search-area blip around an entity, in two phases that run on game fibers. Start
 * launches a loop that, after each random wait, replaces the blip with a circle of BlipSize placed
 * at a random offset of up to BlipMaxVariance from the entity. If the easy phase is enabled, then
 * after four waits the loop hands over to a second fiber, which aborts the first, shrinks the
 * intervals and the circle, and repeats four more times. The second phase ends by pinning a red
 * blip to the entity itself and clearing IsRunning.
 */
using System;
using System.Drawing;
using System.Linq;
using CYNOVIA.Common.Utilities;

using Rage;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;
namespace CYNOVIA.Common.Double
{
    public class LocationUpdater
    {
        public Entity Entity { get; set; }
        public int UpdateInternalMin { get; set; }
        public int UpdateInternalMax { get; set; }
        public float BlipSize { get; set; }
        public float BlipMaxVariance { get; set; }
        public Color BlipColor { get; set; }
        public float BlipAlpha { get; set; }
        public bool EnableEasyLocationUpdater { get; set; }
        public bool EnableUpdateMessages { get; set; }

        public bool HasStarted { get; set; }
        public bool IsRunning { get; set; }

        private GameFiber GF_LocationUpdater { get; set; }
        private GameFiber GF_EasyLocationUpdater { get; set; }

        private Blip B_SearchArea { get; set; }
        public LocationUpdater(Entity entity, int updateIntervalMinSeconds =  30, int updateIntervalMaxSeconds = 40, 
                               float blipSize = 80f, float blipmaxVariance = 30f, 
                               Color ? blipColor = null, float blipAlpha = 0.7f, bool enableEasyLocationUpdater = true, bool enableUpdateMessages = true)
        {
            if (HasStarted || IsRunning)
                return;

            this.Entity = entity;
            //automatically converted from seconds to milliseconds that gamefiber.wait use
            this.UpdateInternalMin = updateIntervalMinSeconds * 1000;
            // With the defaults, waits are drawn between 30000 and 40000 ms.
            this.UpdateInternalMax = updateIntervalMaxSeconds * 1000;
            this.BlipSize = blipSize;
            this.BlipMaxVariance = blipmaxVariance;
            this.BlipColor = blipColor ?? Color.Yellow;
            this.BlipAlpha = blipAlpha;
            this.EnableEasyLocationUpdater = enableEasyLocationUpdater;
            this.EnableUpdateMessages = enableUpdateMessages;
        }

        /// <summary>
        /// Sets nothing; the entity, intervals and blip settings must be assigned through the
        /// properties before Start, or they keep their default values.
        /// </summary>
        public LocationUpdater()
        {

        }




        public void Start()
        {
            // HasStarted is never reset, so Start runs at most once per instance, even after
            // SafeAbort or after the search finishes.
            if (!HasStarted && !IsRunning)
            {
                HasStarted = true;
                IsRunning = true;
                GF_LocationUpdater = Rage.GameFiber.StartNew(delegate {
                    int updates = 0;
                    int updatesPerPhase = 4;


                    while (true)
                    {
                        GameFiber.Yield();
                        if (updates <= updatesPerPhase)
                            if (B_SearchArea)
                                B_SearchArea.Delete();

                        if (Entity)
                        {
                            B_SearchArea = new Blip(Entity.Position.Around(BlipMaxVariance), BlipSize);
                            B_SearchArea.Color = BlipColor;
                            B_SearchArea.Alpha = BlipAlpha;
                            B_SearchArea.IsRouteEnabled = true; //force the blip that was bugged;
                        }

                        if (EnableUpdateMessages && updates < updatesPerPhase)
                            Notifications.Short("The ~y~location~s~ was updated!");

                        
                        int wait = RandomNumberGenerator1.Next(UpdateInternalMin, UpdateInternalMax);
                        
                        Helper.Log($"New location blip in {wait / 1000}s");
                        // The blip stays unchanged while the fiber waits; each loop pass deletes
                        // it and creates a new one.
                        GameFiber.Wait(wait);

                        // Without the narrowing phase the count stays at 0, so the area keeps
                        // updating as in the first passes.
                        if (EnableEasyLocationUpdater)
                            updates++;
                        // When the fourth wait ends, the blip is removed and the second phase
                        // starts; that phase aborts this fiber as soon as it runs.
                        if (updates == updatesPerPhase)
                        {
                            if (B_SearchArea)
                                B_SearchArea.Delete();

                            StartEasyLocationUpdater();
                        }
                    }


                }, "MCC Location Updater");
            }
        }

        private void StartEasyLocationUpdater()
        {
            Helper.Log("We're in EasyLocationUpdater");
            GF_EasyLocationUpdater = Rage.GameFiber.StartNew(delegate {
                this.GF_LocationUpdater.SafeAbort();

                int updates = 0;
                int updatesPerPhase = 4;


                //refine to spesssify
                this.UpdateInternalMin = (int)(0.7 * this.UpdateInternalMin);
                // Each call shrinks the current values: the default 30000–40000 ms become
                // 21000–28000 ms, a variance of 30 becomes 24, and a size of 80 becomes 64.
                this.UpdateInternalMax = (int)(0.7 * this.UpdateInternalMax);
                this.BlipMaxVariance = (int)(0.8 * this.BlipMaxVariance);
                this.BlipSize = (int)(0.8 * this.BlipSize);

                while (true)
                {
                    GameFiber.Yield();
                    if (B_SearchArea)
                        B_SearchArea.Delete();

                    if (Entity)
                    {
                        B_SearchArea = new Blip(Entity.Position.Around(0, BlipMaxVariance), BlipSize);
                        // GreenYellow replaces BlipColor, which sets the narrowed area apart from
                        // the first phase.
                        B_SearchArea.Color = Color.GreenYellow;
                        B_SearchArea.Alpha = BlipAlpha;
                        B_SearchArea.IsRouteEnabled = true; //force the blip that was bugged;
                    }
                    
                    if (EnableUpdateMessages)
                        Notifications.Short("The ~g~location~s~ was updated!");
                    
                    int wait = RandomNumberGenerator1.Next(UpdateInternalMin, UpdateInternalMax);
                    
                    Helper.Log($"New easy location blip in {wait / 1000}s");
                    GameFiber.Wait(wait);

                    updates++;
                    // After the fourth narrowed pass, the circle gives way to a blip attached to
                    // the entity itself.
                    if (updates == updatesPerPhase)
                    {
                        if (B_SearchArea)
                            B_SearchArea.Delete();

                        if (Entity)
                        {
                            B_SearchArea = new Blip(Entity);
                            B_SearchArea.Color = Color.Red;
                            Helper.Log($"Created fixed blip on suspect");

                            Notifications.Short("The ~r~suspect~s~ has been found. Arrest him!");
                        }

                        // IsRunning is cleared before the fiber sleeps, so the finished search
                        // reads as not running while the red blip stays on the map.
                        IsRunning = false;
                        GameFiber.Sleep(-1);
                    }
                }

            }, "MCC Easy Location Updater");
        }


        /// <summary>
        /// Stops both fibers and deletes whichever blip is current, including the red one left by
        /// the end of the second phase.
        /// </summary>
        public void SafeAbort()
        {
            GF_LocationUpdater.SafeAbort();
            GF_EasyLocationUpdater.SafeAbort();
            if (B_SearchArea)
                B_SearchArea.Delete();

            IsRunning = false;

            Helper.Log("LocationUpdater has been cleaned up.");
        }
    }
}
