/*
 * Contract for styles that copy state from another object and give a string form.
 */
namespace Calvobex.GoogleMap.DisplaySettings.Styles {
    public interface IStyle {
        #region Methods

        void CopyFrom(object obj);

        string ToString();

        #endregion Methods
    }
}
