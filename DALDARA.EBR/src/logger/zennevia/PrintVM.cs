using DALDARA.EBR.EntityModel;

namespace logger.zennevia
{
    /// <summary>
    /// What the printed reports show: the blast's name, its designed electronic detonators and
    /// the records received from the logger and the blasting machine.
    /// </summary>
    public class PrintVM
    {
        public string BlastName { get; set; }

        public DetInfo[] ElectronicDetonators { get; set; } = new DetInfo[0];

        public srEDetLogger[] srEDetLoggers { get; set; } = new srEDetLogger[0];

        public srEDetBM[] srEDetBMs { get; set; } = new srEDetBM[0];
    }
}
