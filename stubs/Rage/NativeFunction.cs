// Stand-in for RagePluginHook's native caller (namespace Rage.Native): every call is logged, the
// generic type argument types the answer, and the natives whose answers are read back keep a small
// real state; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Rage.Native
{
    public static class NativeFunction
    {
        public static dynamic Natives { get; } = new NativeCaller();
    }

    internal sealed class NativeCaller : DynamicObject
    {
        private class GroupState { public Ped Leader; public readonly List<Ped> Members = new List<Ped>(); }

        private readonly object gate = new object();
        private int lastHandle;
        private int clockMinutes = 12 * 60;
        private readonly HashSet<string> ipls = new HashSet<string>();
        private readonly HashSet<string> assets = new HashSet<string>();
        private readonly Dictionary<int, GroupState> groups = new Dictionary<int, GroupState>();
        private readonly HashSet<int> ropes = new HashSet<int>(), particles = new HashSet<int>(), scenes = new HashSet<int>(), headshots = new HashSet<int>();
        private readonly Dictionary<int, bool> cameras = new Dictionary<int, bool>();
        private readonly Dictionary<int, Vector3> decals = new Dictionary<int, Vector3>(), fires = new Dictionary<int, Vector3>();

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            Game.Write($"{binder.Name}({string.Join(", ", args.Select(Show))})");
            object answer;
            // Names are matched without underscores and in upper case, so SET_CLOCK_TIME and
            // SetClockTime reach the same case. The real caller runs the named game native instead
            // of matching a fixed list.
            lock (gate) answer = Call(binder.Name.Replace("_", "").ToUpperInvariant(), args);
            result = As(answer, TypeArgument(binder));
            return true;
        }

        private object Call(string name, object[] a)
        {
            switch (name)
            {
                case "GETCLOCKHOURS": return clockMinutes / 60;
                case "GETCLOCKMINUTES": return clockMinutes % 60;
                case "ADDTOCLOCKTIME": clockMinutes = (((clockMinutes + I(a, 0) * 60 + I(a, 1) + I(a, 2) / 60) % 1440) + 1440) % 1440; return null;
                case "SETCLOCKTIME": clockMinutes = (I(a, 0) * 60 + I(a, 1)) % 1440; return null;

                case "REQUESTIPL": ipls.Add((string)a[0]); return null;
                case "REMOVEIPL": ipls.Remove((string)a[0]); return null;
                case "ISIPLACTIVE": return ipls.Contains((string)a[0]);

                case "REQUESTANIMDICT": case "REQUESTNAMEDPTFXASSET": assets.Add((string)a[0]); return null;
                // A requested animation dictionary or particle asset reports loaded at once,
                // whereas the game loads it over later frames.
                case "HASANIMDICTLOADED": case "HASNAMEDPTFXASSETLOADED": return assets.Contains((string)a[0]);

                case "CREATEGROUP": groups[++lastHandle] = new GroupState(); return lastHandle;
                case "REMOVEGROUP": groups.Remove(I(a, 0)); return null;
                case "SETPEDASGROUPLEADER": Group(a[1]).Leader = (Ped)a[0]; return null;
                case "SETPEDASGROUPMEMBER":
                    var group = Group(a[1]);
                    if (!group.Members.Contains((Ped)a[0]) && group.Members.Count < 7) group.Members.Add((Ped)a[0]);
                    return null;
                case "REMOVEPEDFROMGROUP": foreach (var g in groups.Values) g.Members.Remove((Ped)a[0]); return null;
                case "ISPEDGROUPMEMBER": return groups.TryGetValue(I(a, 1), out var state) && (state.Members.Contains((Ped)a[0]) || state.Leader == a[0]);
                case "GETGROUPSIZE": a[1] = As(false, a[1]?.GetType()); a[2] = As(Group(a[0]).Members.Count, a[2]?.GetType()); return null;
                case "GETPEDASGROUPMEMBER":
                    var members = Group(a[0]);
                    return I(a, 1) == 7 ? members.Leader : I(a, 1) < members.Members.Count ? members.Members[I(a, 1)] : null;

                case "ADDROPE": ropes.Add(++lastHandle); return lastHandle;
                case "DOESROPEEXIST": return ropes.Contains(I(a, 0));
                case "DELETEROPE": ropes.Remove(I(a, 0)); return null;

                case "CREATECAMWITHPARAMS": cameras[++lastHandle] = false; return lastHandle;
                case "DOESCAMEXIST": return cameras.ContainsKey(I(a, 0));
                case "ISCAMACTIVE": return cameras.TryGetValue(I(a, 0), out var active) && active;
                case "SETCAMACTIVE": if (cameras.ContainsKey(I(a, 0))) cameras[I(a, 0)] = (bool)a[1]; return null;
                case "DESTROYCAM": cameras.Remove(I(a, 0)); return null;

                case "ADDDECAL": decals[++lastHandle] = (Vector3)a[1]; return lastHandle;
                case "ISDECALALIVE": return decals.ContainsKey(I(a, 0));
                case "REMOVEDECAL": decals.Remove(I(a, 0)); return null;
                case "REMOVEDECALSINRANGE":
                    foreach (var decal in decals.Where(d => Vector3.Distance(d.Value, (Vector3)a[0]) <= F(a, 1)).ToList()) decals.Remove(decal.Key);
                    return null;

                case "STARTPARTICLEFXLOOPEDATCOORD": particles.Add(++lastHandle); return lastHandle;
                case "STARTPARTICLEFXLOOPEDONENTITY": case "STARTPARTICLEFXLOOPEDONENTITYBONE":
                    if (!(Entity)a[1]) return 0;
                    particles.Add(++lastHandle); return lastHandle;
                case "DOESPARTICLEFXLOOPEDEXIST": return particles.Contains(I(a, 0));
                case "STOPPARTICLEFXLOOPED": particles.Remove(I(a, 0)); return null;

                case "STARTSCRIPTFIRE": fires[++lastHandle] = new Vector3(F(a, 0), F(a, 1), F(a, 2)); return lastHandle;
                case "REMOVESCRIPTFIRE": fires.Remove(I(a, 0)); return null;
                case "GETCLOSESTFIREPOS":
                    var from = new Vector3(F(a, 1), F(a, 2), F(a, 3));
                    if (fires.Count == 0) return false;
                    a[0] = fires.Values.OrderBy(p => Vector3.Distance(p, from)).First();
                    return true;

                case "CREATESYNCHRONIZEDSCENE": scenes.Add(++lastHandle); return lastHandle;
                // A created scene stays running for good here, since nothing removes it from the
                // set; in the game a scene ends.
                case "ISSYNCHRONIZEDSCENERUNNING": return scenes.Contains(I(a, 0));

                case "REGISTERPEDHEADSHOT": headshots.Add(++lastHandle); return lastHandle;
                // A headshot is ready the moment it is registered, while the game takes frames to
                // render it.
                case "ISPEDHEADSHOTREADY": return headshots.Contains(I(a, 0));
                case "GETPEDHEADSHOTTXDSTRING": return "PEDHEADSHOT_" + I(a, 0);
                case "UNREGISTERPEDHEADSHOT": headshots.Remove(I(a, 0)); return null;

                case "ADDBLIPFORAREA": return new Blip((Vector3)a[0], Math.Max(F(a, 1), F(a, 2)) / 2).Handle;

                case "TOFLOAT": return (float)I(a, 0);
                // Every vehicle and mod type reports four mods here, so valid mod indices are 0 to
                // 3. The game's count varies by vehicle and mod type.
                case "GETNUMVEHICLEMODS": return 4;
                case "DOESENTITYHAVEDRAWABLE": case "DOESVEHICLEHAVESEARCHLIGHT": return (bool)(Entity)a[0];
                // For an existing entity this gives the length of the bone name, not the model's
                // bone index as in the game.
                case "GETENTITYBONEINDEXBYNAME": return (Entity)a[0] ? ((string)a[1]).Length : -1;

                // The one road runs along the X axis at Y = 0, heading 270 (towards +X), five units to each side.
                case "GETCLOSESTVEHICLENODEWITHHEADING":
                    a[1] = new Vector3(((Vector3)a[0]).X, 0f, 0f);
                    a[2] = 270f;
                    return true;
                case "GETROADBOUNDARYUSINGHEADING":
                    a[2] = new Entity { Position = (Vector3)a[0], Heading = F(a, 1) }.GetOffsetPosition(new Vector3(5f, 0f, 0f));
                    return true;
            }
            // Any native not handled above has no effect and returns null. As turns that null into
            // the default of the requested type, such as 0 or false.
            return null;
        }

        private GroupState Group(object handle) => groups.TryGetValue(Convert.ToInt32(handle), out var group) ? group : new GroupState();
        private static int I(object[] a, int i) => Convert.ToInt32(a[i], CultureInfo.InvariantCulture);
        private static float F(object[] a, int i) => Convert.ToSingle(a[i], CultureInfo.InvariantCulture);

        private static Type TypeArgument(InvokeMemberBinder binder)
        {
            var property = binder.GetType().GetInterfaces().Concat(new[] { binder.GetType() })
                .SelectMany(t => t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                .FirstOrDefault(p => p.Name.EndsWith("TypeArguments"));
            return property?.GetValue(binder) is IList<Type> types && types.Count > 0 ? types[0] : null;
        }

        private static object As(object value, Type type)
        {
            if (type == null || (value != null && type.IsInstanceOfType(value))) return value;
            if (value == null || !(value is IConvertible)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static string Show(object value)
        {
            switch (value)
            {
                case null: return "null";
                case string s: return "\"" + s + "\"";
                case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
                case IFormattable _: case bool _: case Entity _: case Blip _: case Vector3 _: case Rotator _: return value.ToString();
            }
            var fields = value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Where(f => f.GetValue(value) != null && !f.GetValue(value).Equals(Activator.CreateInstance(f.FieldType.IsValueType ? f.FieldType : typeof(object))))
                .Select(f => f.Name + "=" + Show(f.GetValue(value)));
            return "{" + string.Join(", ", fields) + "}";
        }
    }
}
