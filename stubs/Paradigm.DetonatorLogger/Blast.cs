// Stand-in for the outside host program's SDK (paradigm.Logger): the blast as the host hands it to a logger plug-in.
using System.Collections.Generic;

namespace paradigm.Logger
{
    /// <summary>A blast design held by the host.</summary>
    public interface IBlast
    {
        string Name { get; }
        IDetonatorBranch[] Branches { get; }
    }

    /// <summary>A branch (wire run) of the blast with its holes.</summary>
    public interface IDetonatorBranch
    {
        string Id { get; }
        IEnumerable<IDetonatorHole> Holes { get; }
    }

    /// <summary>A hole with the detonators loaded in it.</summary>
    public interface IDetonatorHole
    {
        string Id { get; }
        IEnumerable<IDetonator> Detonators { get; }
    }

    /// <summary>One detonator and its programmed delay.</summary>
    public interface IDetonator
    {
        string Id { get; }
        int DetonationTimeInMs { get; }
    }
}
