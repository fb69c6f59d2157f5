/*
 * Collects a diagnostic report in the window. A click on the start button queues a background job
 * that writes several sections into the outputData text box, each followed by a
 * ProcessData.BREAKER line: the product version, then the output of kstat -v, ipconfig /all and a
 * dxdiag text report. The job runs on a BackgroundWorker thread, so control updates are passed to
 * the window's dispatcher with a synchronous Invoke, which keeps the sections in the order they
 * were produced. The save handler later writes the text box contents to a file the user picks.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
namespace TalvoDor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// A single worker serves every click; its DoWork handler is attached in button1_Click just
        /// before the job is started.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();

        public MainWindow()
        {
            // Loads the window's XAML so that its named controls exist before any handler runs.
            InitializeComponent();

        }

        /// <summary>
        /// Builds the report job and starts it; the lambda body runs on a thread-pool thread, not
        /// on the UI thread.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
                worker.DoWork += (s,ef) =>
                {
                    try
                    {
                        // CheckAccess is false on the worker thread, so the Invoke branch is the
                        // one that normally runs; Invoke with DispatcherPriority.Send blocks until
                        // the UI thread has applied the change.
                        if (btnStart.CheckAccess())
                        {
                            btnStart.IsEnabled = false;
                        }
                        else
                        {
                            base.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                            {
                                btnStart.IsEnabled = false;
                            }));
                        }
                        if (ProgressBar.CheckAccess())
                        {
                            ProgressBar.IsIndeterminate=true;
                        }
                        else
                        {
                            base.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                            {
                                ProgressBar.IsIndeterminate=true;
                            }));
                        }

                        // One ProcessData instance runs all three tools in turn, and each call
                        // blocks this worker thread until its tool has finished.
                        ProcessData pd = new ProcessData();

                        string kstatExe;
                        string ipconfigExe;
                        string kstatArguments;
                        string version;
                        string ipconfigArguments;
                        string networkManagerExe;

                        // system32 is built from WINDIR, so a WINDIR of C:\Windows gives
                        // C:\Windows\System32\kstat.exe.
                        kstatExe = Path.GetFullPath(string.Format("{0}\\kstat.exe", ProcessData.system32));
                        ipconfigExe = Path.GetFullPath(string.Format("{0}\\ipconfig.exe", ProcessData.system32));

                        kstatArguments = "-v";
                        ipconfigArguments = "/all";
                        // This fixed install path is read for the software version; if the file is
                        // absent, a message is shown in its place.
                        networkManagerExe = "C:\\Program Files\\Talvavan Pritebex\\Network Manager\\NetworkManager.exe";

                        if (File.Exists(networkManagerExe))
                        {
                            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(networkManagerExe);
                            // ProductVersion comes from the executable's version resource; a null
                            // value prints as empty text in the Format call below.
                            version = myFileVersionInfo.ProductVersion;
                        }
                        else
                        {
                            version = "Unable to determine Software Version";
                        }

                        if (outputData.CheckAccess())
                        {
                            outputData.AppendText(string.Format("Software Version: {0}\n\n",version));
                            ProgressBar.IsIndeterminate=true;
                            outputData.AppendText(ProcessData.BREAKER);
                        }
                        else
                        {
                            // The version header and a breaker line are appended before any tool
                            // output.
                            base.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                            {
                                outputData.AppendText(string.Format("Software Version: {0}\n\n",version));
                                outputData.AppendText(ProcessData.BREAKER);
                            }));
                        }

                    // The tool runs before its header is written, so its output is already
                    // captured when the header, the output and the breaker are appended together
                    // in one Invoke.
                    string output = pd.executeCommand(kstatExe,kstatArguments);
                    if (outputData.CheckAccess())
                    {
                        outputData.AppendText(String.Format("Starting \"{0}\" with arguments \"{1}\"\r\n", kstatExe,kstatArguments));
                        ProgressBar.IsIndeterminate=true;
                        outputData.AppendText(ProcessData.BREAKER);
                    }
                    else
                    {
                        base.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                        {
                            outputData.AppendText(String.Format("Starting \"{0}\" with arguments \"{1}\"\r\n", kstatExe,kstatArguments));
                            outputData.AppendText(output);
                            outputData.AppendText(ProcessData.BREAKER);
                        }));
                    }

                    // Reuses output; each Invoke is synchronous, so the previous value has already
                    // been appended before it is overwritten.
                    output = pd.executeCommand(ipconfigExe,ipconfigArguments);


                    if (outputData.CheckAccess())
                    {
                        outputData.AppendText(String.Format("Starting \"{0}\" with arguments \"{1}\"\r\n", ipconfigExe,ipconfigArguments));
                        ProgressBar.IsIndeterminate=true;
                        outputData.AppendText(ProcessData.BREAKER);
                    }
                    else
                    {
                        base.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                        {
                            outputData.AppendText(String.Format("Starting \"{0}\" with arguments \"{1}\"\r\n",ipconfigExe,ipconfigArguments));
                            outputData.AppendText(output);
                            outputData.AppendText(ProcessData.BREAKER);
                        }));
                    }

                    // executeDxDiag writes its own header and closing breaker, so only its
                    // returned text is appended here.
                    output = pd.executeDxDiag();

                    if (outputData.CheckAccess())
                    {
                        ProgressBar.IsIndeterminate=true;
                    }
                    else
                    {
                        base.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                        {
                            outputData.AppendText(output);
                        }));
                    }
                    // Saving is enabled only after all the sections have been appended.
                    if (btnSave.CheckAccess())
                    {
                        btnSave.IsEnabled = true;
                    }
                    else
                    {
                        base.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                        {
                            btnSave.IsEnabled = true;
                        }));
                    }

                    if (ProgressBar.CheckAccess())
                    {
                        ProgressBar.IsIndeterminate=true;
                    }
                    else
                    {
                        base.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                        {
                            // Stops the progress animation once the report is complete.
                            ProgressBar.IsIndeterminate=false;
                        }));
                    }
                }
                catch(Exception error)
                {
                    // Any failure of a run is shown rather than held by the worker.
                    MessageBox.Show(error.Message);
                }
            };

            // The argument arrives as DoWorkEventArgs.Argument, which the handler does not read.
            worker.RunWorkerAsync(100);
        }

        /// <summary>
        /// Writes the whole text box to a .txt file the user chooses, with DiagnosticData as the
        /// default name; if the dialog is cancelled, nothing is written.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "DiagnosticData"; // Default file name
            dlg.DefaultExt = ".txt"; // Default file extension
            dlg.Filter = "Text documents (.txt)|*.txt"; // Filter files by extension

            // Show save file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // Save document
                string filename = dlg.FileName;
                // StreamWriter replaces any existing file at that path and writes UTF-8 by
                // default.
                StreamWriter saveFile = new StreamWriter(filename);
                saveFile.Write(outputData.Text);
                saveFile.Close();
            }
        }

    }
}
