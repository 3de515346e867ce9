/*
 * Connects the ribbon window's buttons to a MainViewModel that drives the 3D borehole control, and
 * hosts a separate drag-connection window. The constructor builds the pieces in a fixed order:
 * first the XAML tree, then the 3D control's callbacks, then the view model (also used as
 * DataContext), then a DragConnectionView that receives both. Ribbon handlers mostly hide the tool
 * windows and then switch the view model's mode. JSON import and export go through file dialogs to
 * the view model.
 */
using Microsoft.Win32;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using WpfApp.Model.Blast.Path.Drag;
using WpfApp.Model.Blast.Status;
using WpfApp.Util.Monitoring;
using WpfApp.Util;
using WpfApp.View.DragConnection;
using WpfApp.ViewModel;

namespace WpfApp;
/// <summary>
/// Main window of the application. Hosts the ribbon, the 3D environment and the drag connection dialog.
/// </summary>
public partial class MainWindow : RibbonWindow
{
    #region --Members and properties of the class--
    private readonly MainViewModel _mainViewModel;
    /// <summary>
    /// Readonly and set only here, so the block at the end of the constructor never runs and
    /// _frameTimer stays null.
    /// </summary>
    private readonly bool _useFPSMonitor = false;

    private readonly FrameTimer _frameTimer;
    public readonly DragConnectionView dragConnection;
    #endregion

    #region --Dialogs Windows--

    // Create the Dialog Windows
    private readonly Window ConnectionWindow = new Window
    {   Width = 300,
        Height = 400,
        Topmost = true,
        Title = Properties.Resources.dragAndConnect
    };
    #endregion

    #region --Constructors--
        
    /// <summary>
    /// WPF main constructor which initializes the methods.
    /// </summary>
    public MainWindow()
    {
        // Must run first, because Usercontrol3D and the other named XAML elements do not exist
        // until this builds them.
        InitializeComponent();

        // The 3D control reports the mouse position as text through this callback, which writes it
        // into the control's own TextBlock. The ?. skips both calls when the component view model
        // is missing.
        Usercontrol3D.UserControl3DComponentViewModel?
            .SetActionSetTextWithMouseMovePosition(s => { Usercontrol3D.TextBlock.Text = s; });
        Usercontrol3D.UserControl3DComponentViewModel?.Blast?.SetStatus(typeof(Model.Blast.Status.FreeCam));


        _mainViewModel = new MainViewModel(Usercontrol3D);
        DataContext = _mainViewModel;

        // The drag-connection view shares the same 3D control and view model, so the changes it
        // makes are seen by this window's handlers.
        dragConnection = new DragConnectionView(Usercontrol3D, _mainViewModel) ;

        var iconUri = new Uri("pack://application:,,,/Resources/O-jalnetraIcone128128.ico", UriKind.RelativeOrAbsolute);
        ConnectionWindow.Icon = BitmapFrame.Create(iconUri);
        ConnectionWindow.Content = dragConnection;
        // Closing is cancelled in ConnectionWindow_Closing, so this one Window instance is reused
        // for the whole session.
        ConnectionWindow.Closing += ConnectionWindow_Closing;
        Closing += MainWindow_Closing;

        if (_useFPSMonitor)
        {
            _frameTimer = new FrameTimer();
            ConsoleHelper.CreateConsole();
        }
    }
    #endregion

    #region --Methods & Events--
    /// <summary>
    /// Puts the view model back in free-camera mode and hides the window instead of closing it,
    /// because a closed Window cannot be shown again and DragConnection_Click reuses it.
    /// </summary>
    private void ConnectionWindow_Closing(object? sender, CancelEventArgs e)
    {
        _mainViewModel.OnFreeCan();

        // Cancelar o fechamento da janela
        e.Cancel = true;
        (sender as Window)?.Hide();
    }
    private void MainWindow_Closing(object? sender, CancelEventArgs e)
    {
        ((MainViewModel)DataContext).MainWindow_Closing(sender, e, Usercontrol3D?.UserControl3DComponentViewModel);
    }

    /// <summary>
    /// Toggles drag-connection mode. On entry, if the blast is in AddDragPath status, it collects
    /// the IDs of both boreholes of every connection in every drag path and removes repeats: A–B
    /// and B–C give A, B, B, C, then A, B, C. It passes that list to StaticUtilities to fill
    /// NonConnectedHoles, then shows the window. On exit it switches mode again and hides the tool
    /// windows.
    /// </summary>
    private void DragConnection_Click(object sender, RoutedEventArgs e)
    {
        if (!_mainViewModel.IsDragConnection)
        {
            _mainViewModel.OnDragConnection();

            if (Usercontrol3D.UserControl3DComponentViewModel.Blast != null
                && Usercontrol3D.UserControl3DComponentViewModel.Blast?.Status is AddDragPath addDrag)
            {
                List<string> IDsDragConnections = new();

                addDrag.DragPaths.ForEach(path => 
                {
                    path.Connections.ForEach(con =>
                    {
                        IDsDragConnections.AddRange(new List<string>() { con.BoreholeFrom.Item1 , con.BoreholeTo.Item1});
                    });
                });
                IDsDragConnections = IDsDragConnections.Distinct().ToList();
                
                dragConnection.viewModel.NonConnectedHoles = StaticUtilities.NumberHolesWithOutConnections(Usercontrol3D.UserControl3DComponentViewModel.Blast.Boreholes, IDsDragConnections);
                ((AddDragPath)Usercontrol3D.UserControl3DComponentViewModel.Blast.Status).DragConnectionViewModel = dragConnection.viewModel;
            }
            

            ConnectionWindow.Show();
        }
        else
        {
            _mainViewModel.OnDragConnection();
            CloseAllWindows();
        }
    }
    private void Connection_Click(object sender, RoutedEventArgs e)
    {
        CloseAllWindows();
        _mainViewModel.OnAddPath();
    }
    private void BoreholeMovel_Click(object sender, RoutedEventArgs e)
    {
        CloseAllWindows();
        _mainViewModel.OnMoveBorehole();
    }
    private void BoreholeDelete_Click(object sender, RoutedEventArgs e)
    {
        CloseAllWindows();
        _mainViewModel.OnDeleteBorehole();
    }
    private void BoreholeAdd_Click(object sender, RoutedEventArgs e)
    {
        CloseAllWindows();
    }
    
    /// <summary>
    /// Hides rather than closes both tool windows, so they can be shown again later.
    /// </summary>
    private void CloseAllWindows()
    {
        ConnectionWindow?.Hide();

        Usercontrol3D.BoreholeControlWindow.Hide();
    }
    #endregion

    #region --Json--
    private void ImportFileButton_Click(object sender, RoutedEventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();

        if (openFileDialog.ShowDialog() == true)
        {
            string path = openFileDialog.FileName;
            _mainViewModel.ImportHoleJsonFromFileDialog(path);
        }
    }

    /// <summary>
    /// Any exception from the dialog or the export is caught and written to the console, so a
    /// failed export leaves the window running with no message shown.
    /// </summary>
    private void ExportFileButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // Configurar o diálogo para salvar o arquivo
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = "JSON files (*.json)|*.json|All files (*.*)|*.*",
                DefaultExt = "json",
                FileName = "boreholes-export"
            };

            // Exibir o diálogo
            if (saveFileDialog.ShowDialog() == true)
            {
                _mainViewModel.ExportHoles(saveFileDialog.FileName, true);
            }
        }
        catch (Exception ex)
        {
            // Lidar com exceções
            Console.WriteLine("An error occurred: " + ex.Message);
        }
    }
    #endregion
    private void BoreholeControl_Click(object sender, RoutedEventArgs e)
    {
        Usercontrol3D.OpenBoreholeControlView();
    }

    private void ExitButton_Click(object sender, RoutedEventArgs e)
    {
        Application.Current.Shutdown();
    }

}
