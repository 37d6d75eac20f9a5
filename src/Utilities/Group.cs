using System.Collections.Generic;
using System.Linq;
using Rage;

namespace CYNOVIA.Common.Utilities;

/// <summary>
/// Wrapper over a game ped group, identified by Handle.
/// </summary>
public class Group
{
    public Group()
    {
        Handle = NativesMC.CREATE_GROUP(0);

        // A handle of 0 means creation failed; the object is still built but holds an unusable
        // handle.
        if (Handle == 0)
        {
            Common.Double.Helper.Log("Group Handle is 0, couldn't create group.");
        }
        else
        {
            Common.Double.Helper.Log("New group created.");
        }
    }

    public Group(Ped leader)
    {
        Handle = NativesMC.CREATE_GROUP(0);

        if (Handle == 0)
        {
            Common.Double.Helper.Log("Group Handle is 0, couldn't create group.");
        }
        else
        {
            Common.Double.Helper.Log("New group created.");
            NativesMC.SET_PED_AS_GROUP_LEADER(leader, Handle);
            Common.Double.Helper.Log("Group leader set.");
        }
    }

    /// <summary>
    /// Group unique ID provided by the GTA V game engine.
    /// </summary>
    public int Handle { get; set; }

    /// <summary>
    /// Add a member to the group;
    /// </summary>
    /// <param name="ped">Ped to add in this group</param>
    public void AddMember(Ped ped) => NativesMC.SET_PED_AS_GROUP_MEMBER(ped, Handle);

    /// <summary>
    /// Remove this ped from this group.
    /// </summary>
    /// <param name="ped">Remove this ped</param>
    public void RemoveMember(Ped ped) => NativesMC.REMOVE_PED_FROM_GROUP(ped);

    /// <summary>
    /// Delete this group
    /// </summary>
    public void Delete() => NativesMC.REMOVE_GROUP(Handle);

    /// <summary>
    /// Is ped in this group?
    /// </summary>
    /// <param name="ped">Check this ped</param>
    public bool IsMember(Ped ped) => NativesMC.IS_PED_GROUP_MEMBER(ped, Handle);

    /// <summary>
    /// Set or Get the leader of this group
    /// </summary>
    public Ped Leader
    {
        // Leader is read from member slot 7 of the group.
        get => NativesMC.GET_PED_AS_GROUP_MEMBER(Handle, 7);
        set => NativesMC.SET_PED_AS_GROUP_LEADER(value, Handle);
    }

    /// <summary>
    /// The members inside this group.
    /// </summary>
    public Ped[] Members
    {
        get
        {
            // The first out value is discarded and only the second is used as the member count.
            NativesMC.GET_GROUP_SIZE(Handle, out _, out var size);

            if (size == 0)
            {
                Common.Double.Helper.Log("Group has no members!");
                return System.Array.Empty<Ped>();
            }

            var members = new List<Ped>();

            // Members sit in slots 0 to size - 1.
            for (var i = 0; i < size; i++)
            {
                members.Add(NativesMC.GET_PED_AS_GROUP_MEMBER(Handle, i));
            }

            Common.Double.Helper.Log(
                $"Group has {members.Count} members, native count is {size}");
            return members.ToArray();
        }
    }
}
