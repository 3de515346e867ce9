/*
 * Method returns fixed text and touches no state.
 */
namespace ChargingHole.Core
{
    public class MyComponent
    {
        public string Method()
        {
            return "This is a method";
        }
    }
}
