/*
 * Keeps one fire going at a fixed point or on an entity by pairing a scripted fire with a looped
 * particle effect, and exposes its state through the Is* flags. Each constructor starts the fire
 * at once. On the coordinate path, a fiber then polls for a nearby game fire and calls Stop when
 * none is found, so the flags and Blip are written from that fiber as well as by callers.
 */
using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities {
    public class CombinedFire {
        public Entity Entity {
            get; set;
        }

        public Vector3 Position {
            get; set;
        }

        public int ParticleInt {
            get; private set;
        }

        public int FireInt {
            get; private set;
        }

        public GameFiber FireStatusChecker {
            get; private set;
        }

        public Blip Blip {
            get; set;
        }

        public bool IsBurning {
            get; private set;
        }

        public bool IsExtinguished {
            get; private set;
        }

        public bool IsStopped {
            get; private set;
        }

        public CombinedFire(Entity entity) {
            Entity = entity;
            StartOnEntity();
        }

        public CombinedFire(Vector3 position) {
            Position = position;
            StartOnCoord();
        }

        public void StartOnCoord() {
            // Intensity 25 is the top of the range ScriptedFire.Start accepts without logging, and
            // the returned handle is what Stop later removes.
            FireInt = ScriptedFire.Start(Position, 25, true);
            ParticleInt = Particles.StartLoopedParticlesOnCoord("scr_paletoscore", "scr_paleto_heli_plume", Position, 0.5f);
            IsBurning = true;
            ProcessOnCoord();
        }

        /// <summary>
        /// Does nothing when the entity is invalid.
        /// </summary>
        public void StartOnEntity() {
            if (Entity) {
                FireInt = ScriptedFire.Start(Entity.Position, 25, true);
                ParticleInt = Particles.StartLoopedParticlesOnEntity("scr_trevor3", "scr_trev3_trailer_plume", Entity, 0.7f);
                IsBurning = true;
                ProcessOnEntity();
            }
        }



        public void ProcessOnCoord() {
            FireStatusChecker = GameFiber.StartNew(delegate {
                // The fiber waits 2 s before the first check, then checks about once a second
                // until a check fails.
                GameFiber.Wait(2000);
                while (true) {
                    GameFiber.Yield();

                    if (!IsFireWithinDistance(Position)) {
                        Stop();
                        return;
                    }

                    GameFiber.Wait(1000);
                }
            }, "FireStatusChecker");
        }

        public void ProcessOnEntity() {
            FireStatusChecker = GameFiber.StartNew(delegate {
                GameFiber.Yield();
            }, "FireStatusChecker");
        }

        /// <summary>
        /// Asks the game for the fire closest to position and reports whether it lies within
        /// maxDistance, which defaults to 0.1, so the fire must sit practically on the point. A
        /// false result also marks the fire extinguished and deletes the blip, so calling this has
        /// side effects.
        /// </summary>
        public bool IsFireWithinDistance(Vector3 position, float maxDistance = 0.1f) {
            Vector3 outPos = Vector3.Zero;
            var fireFound = NativeFunction.Natives.GET_CLOSEST_FIRE_POS<bool>(out outPos, position.X, position.Y, position.Z);

            if (fireFound && Vector3.Distance(outPos, position) <= maxDistance) return true;
            else {
                IsBurning = false;
                IsExtinguished = true;
                Blip.DeleteIfExists();
                return false;
            }
        }

        public void Stop() {
            // IsStopped is set on every stop, including the one the polling fiber triggers after
            // the distance check has already set IsExtinguished.
            IsStopped = true;
            IsBurning = false;
            ScriptedFire.Stop(FireInt);
            Particles.StopLoopedParticles(ParticleInt);
            Blip.DeleteIfExists();
        }
    }
}
