/*
 * Stores two snapshots, each an int matrix with a string-to-int and an int-to-string dictionary;
 * the class only holds them and has no logic.
 */
using System.Collections.Generic;

namespace WpfApp.Model.Blast.Path;

public class PathBackupCaretaker
{
    public (int[,], Dictionary<string, int>, Dictionary<int, string>) State1;
    public (int[,], Dictionary<string, int>, Dictionary<int, string>) State2;

    public PathBackupCaretaker()
    {
    }

    public PathBackupCaretaker((int[,], Dictionary<string, int>, Dictionary<int, string>) State1,
        (int[,], Dictionary<string, int>, Dictionary<int, string>) State2)
    {
        this.State1 = State1;
        this.State2 = State2;
    }
}
