internal class DirectionsParamFormatter
{
}
