/*
 * xUnit tests that drive the Ninshou dialog through FormMain's button. OpenDialog clicks the
 * button, waits in the modal loop for the dialog, runs a check on it, closes it and rethrows any
 * failure. The tests cover the initial labels and images, focus moving across the five key boxes,
 * a wrong key being saved, and the close button.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Hyakunin;
using Xunit;

public class NinshouTests
{
    // FormMain の「認証情報」ボタンから開いたダイアログで act を実行する
    static void OpenDialog(Action<Ninshou> act)
    {
        FormMain main = new FormMain();
        main.Show();
        Exception error = null;
        // PerformClick blocks inside ShowDialog, so a timer ticking in the dialog's message loop
        // is what runs act, polling every 50 ms until the dialog is open.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Ninshou dialog = Application.OpenForms.OfType<Ninshou>().FirstOrDefault();
            if (dialog == null) return;
            // Stopped first so act runs only once.
            timer.Stop();
            try { act(dialog); } catch (Exception ex) { error = ex; }
            // Closing ends ShowDialog so PerformClick returns; act may already have closed it.
            if (dialog.Visible) dialog.Close();
        };
        timer.Start();
        Find<Button>(main, "buttonNinshou").PerformClick();
        timer.Dispose();
        main.Close();
        if (error != null) throw new Exception("in the dialog", error);
    }

    static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches all nested controls, and Single throws unless exactly one control matches the
        // name.
        return (T)parent.Controls.Find(name, true).Single();
    }

    [Fact]
    public void OpensAsTrialWithImages()
    {
        OpenDialog(dialog =>
        {
            Assert.IsType<FormMain>(dialog.Owner);
            Assert.True(Find<Label>(dialog, "labelSiyouban").Visible);
            Assert.False(Find<Label>(dialog, "labelSeikiban").Visible);
            Assert.NotNull(Find<PictureBox>(dialog, "pictureBoxRenraTec").BackgroundImage);
            Assert.NotNull(Find<Button>(dialog, "buttonNinshouExec").BackgroundImage);
            Assert.NotNull(Find<Button>(dialog, "buttonClose").BackgroundImage);
        });
    }

    [Fact]
    public void FiveCharactersMoveFocusToNextBoxThenButton()
    {
        OpenDialog(dialog =>
        {
            TextBox box1 = Find<TextBox>(dialog, "textBoxNinshou1");
            box1.Focus();
            // Four characters leave focus in the first box.
            box1.Text = "ABCD";
            Assert.True(box1.Focused);
            string[] next = { "textBoxNinshou2", "textBoxNinshou3", "textBoxNinshou4", "textBoxNinshou5", "buttonNinshouExec" };
            for (int i = 0; i < 5; i++)
            {
                Find<TextBox>(dialog, "textBoxNinshou" + (i + 1)).Text = "ABCDE";
                Assert.True(Find<Control>(dialog, next[i]).Focused, next[i]);
            }
        });
    }

    [Fact]
    public void WrongKeyStaysTrialAndIsSaved()
    {
        // 毎回違う誤ったキー（16 進数なので組み込みのキーにはならない）
        string[] key = Enumerable.Range(0, 5).Select(i => Guid.NewGuid().ToString("N").Substring(0, 5)).ToArray();
        OpenDialog(dialog =>
        {
            FormMain main = (FormMain)dialog.Owner;
            main.mSeikibanFlg = true;
            for (int i = 0; i < 5; i++)
            {
                // Padded with spaces, while the later settings check expects the unpadded key, so
                // the saved values must have the spaces dropped.
                Find<TextBox>(dialog, "textBoxNinshou" + (i + 1)).Text = " " + key[i] + " ";
            }
            Find<Button>(dialog, "buttonNinshouExec").PerformClick();
            Assert.True(Find<Label>(dialog, "labelSiyouban").Visible);
            Assert.False(Find<Label>(dialog, "labelSeikiban").Visible);
            Assert.False(main.mSeikibanFlg);
            Assert.True(main.mBanChangeFlgMain);
            Assert.True(main.mBanChangeFlgACD);
        });
        // Reload rereads the persisted settings, so the check sees what was saved rather than the
        // in-memory values.
        Hyakunin.Properties.Settings.Default.Reload();
        Assert.Equal(key, Hyakunin.Properties.Settings.Default.Ninshou.Cast<string>());
    }

    [Fact]
    public void CloseButtonClosesDialog()
    {
        OpenDialog(dialog =>
        {
            Find<Button>(dialog, "buttonClose").PerformClick();
            Assert.False(dialog.Visible);
        });
    }
}
