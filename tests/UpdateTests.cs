/*
 * Tests the update check made when the form opens. Each test offers a version, opens the form and
 * waits until tmrupdate stops or the form closes. It then reads the message boxes, answered Yes,
 * and checks whether the form was disposed and what reached the program folder.
 */
using System;
using System.IO;
using System.Net;
using Xunit;

namespace BacklinkChecker.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// DirectoryPath is the folder of the program's assembly, where the updater up2.exe and the
        /// downloaded update.bin are looked for.
        /// </summary>
        private static readonly string ProgramFolder = My.MyProject.Application.Info.DirectoryPath;

        // Opens the form with the site offering this version, and waits for the update check.
        private static Form1 CheckForUpdate(string version)
        {
            Ui.Write("version.txt", version);
            try
            {
                Form1 form = Ui.Open();
                // Accepting an update disposes the form, so the wait also ends when the form is
                // disposed.
                Ui.Until(() => form.IsDisposed || !form.tmrupdate.Enabled);
                return form;
            }
            finally
            {
                // version.txt is removed even if opening fails, so no later form is offered this
                // version.
                File.Delete(Path.Combine(Ui.Folder, "version.txt"));

                // The update check leaves its response open, once a run in the program; here the
                // forms share one process, so its connection is let go for the next form.
                ServicePointManager.FindServicePoint(new Uri(Ui.Site)).CloseConnectionGroup(string.Empty);
            }
        }

        [Fact]
        public void NewerVersion_StartsTheUpdaterWithTheDownloadAndCloses()
        {
            string download = Path.Combine(ProgramFolder, "update.bin");
            // Any earlier download is deleted, so the content check can pass only on this run's
            // copy.
            File.Delete(download);
            File.WriteAllText(Path.Combine(Ui.Folder, "update.bin"), "the new program");
            using (var boxes = new Dialogs("Yes"))
            using (Form1 form = CheckForUpdate("111"))
            {
                Assert.Equal(new[] { "An updated version of the program is available, would you like to update now." }, boxes.Texts);
                Assert.True(form.IsDisposed);
                // The download may still be being written after the form has gone, so the wait
                // needs the file to exist and be non-empty.
                Ui.Until(() => File.Exists(download) && new FileInfo(download).Length > 0);
                Assert.Equal("the new program", File.ReadAllText(download));
            }
        }

        [Fact]
        public void NewerVersion_WithoutTheUpdater_SaysSo()
        {
            string updater = Path.Combine(ProgramFolder, "up2.exe");
            // The updater is moved away here and back in finally, so only the missing-updater
            // branch changes; the second box must name it and the form stays open.
            File.Move(updater, updater + ".away");
            try
            {
                using (var boxes = new Dialogs("Yes"))
                using (Form1 form = CheckForUpdate("111"))
                {
                    Assert.Equal(2, boxes.Texts.Count);
                    Assert.StartsWith("Can not find updater", boxes.Texts[1]);
                    Assert.False(form.IsDisposed);
                }
            }
            finally
            {
                File.Move(updater + ".away", updater);
            }
        }

        [Fact]
        public void SameVersion_AsksNothing()
        {
            using (var boxes = new Dialogs("Yes"))
            using (Form1 form = CheckForUpdate("110"))
            {
                Assert.Empty(boxes.Texts);
                Assert.False(form.IsDisposed);
            }
        }
    }
}
