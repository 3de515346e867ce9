/*
 * Abstract WPF document paginator that also requires subclasses to implement disposal.
 */
using System;
using System.Windows.Documents;

namespace DALDARA.EBR.Presentation.Printing.Paginators
{
    public abstract class DisposableReportPaginator : DocumentPaginator, IDisposable
    {
        public abstract void Dispose();
    }
}
