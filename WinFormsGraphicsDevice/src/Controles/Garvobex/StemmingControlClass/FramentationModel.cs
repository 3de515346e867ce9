/*
 * Describes a fragmentation model as a set of blast design inputs. Each input can be read as a
 * property or set through a matching Set method. The Set methods and Audit return the model
 * itself, so an implementation can be configured in one chained call. The calculation methods,
 * which take an explosive and a stemming value, are used after that.
 */
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles.Garvobex.StemmingControlClass
{
    public interface FramentationModel
    {
        double BenchHeight { get; set; }
        double RockFactor { get; set; }
        double DrillingError { get; set; }
        double Burden { get; set; }
        double Spacing { get; set; }
        double Subdrilling { get; set; }
        double DrillingDiameter { get; set; }
        double NumberOfHoles { get; set; }
        double Granulometry { get; set; }
        double Passing { get; set; }
        double LowerLimit { get; set; }
        double UpperLimit { get; set; }

        FramentationModel SetBenchHeight(double BenchHeight);
        FramentationModel SetRockFactor(double RockFactor);
        FramentationModel SetDrillingError(double DrillingError);
        FramentationModel SetBurden(double Burden);
        FramentationModel SetSpacing(double Spacing);
        FramentationModel SetSubdrilling(double Subdrilling);
        FramentationModel SetDrillingDiameter(double DrillingDiameter);
        FramentationModel SetNumberOfHoles(double NumberOfHoles);
        FramentationModel SetGranulometry(double Granulometry);
        FramentationModel SetPassing(double Passing);
        FramentationModel SetLowerLimit(double LowerLimit);
        FramentationModel SetUpperLimit(double UpperLimit);
        FramentationModel Audit();

        /// <summary>
        /// Results depend on the properties set earlier as well as on the explosive and stemming
        /// passed here; CalculateN takes no explosive.
        /// </summary>
        double GetGranulometry(Explosives e, double stemming);
        double CalculateX50(Explosives e, double Stemming);
        double CalculateN(double Stemming);
    }
}
