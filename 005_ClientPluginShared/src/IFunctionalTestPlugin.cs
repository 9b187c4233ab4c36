/*
 * A functional test the host renders into a Grid, given the client view model and plug-in
 * directory, then drives by pass, pause, resume and stop calls; events signal each outcome.
 */
using SolnoRia.ClientFramework;
using System;
using System.Windows.Controls;

namespace ClientPluginShared
{
    public interface IFunctionalTestPlugin
    {
        event EventHandler TestPassed;
        event EventHandler TestFailed;
        event EventHandler TestSkipped;
        event EventHandler ProceedTesting;
        event EventHandler RestartTest;

        string LogContent { get; }

        void RenderTest(Grid grid, ClientViewModel viewModel, string pluginDirectory);
        void PassTest();
        void PauseTest();
        void ResumeTest();
        void StopTest();
    }
}
