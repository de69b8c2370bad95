/*
 * Shows Windows Forms message boxes and modal report windows. The three message methods differ
 * only in their icon. Each report window builds a form at run time with a horizontal splitter,
 * putting text on top and a grid below. It blocks until the user closes the form and reports its
 * own failures through hata_mesaj instead of throwing. The four EkranaHataDetaylalarınıVer
 * overloads share one body, listing an exception's message, source, stack trace, inner exception,
 * target method and help link, with its Data entries in the grid.
 */
namespace OracleKutuphanem
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;

    public class messageboxlarım
    {
        public static void hata_mesaj(string Mesaj, string Baslik)
        {
            // MessageBoxIcon.Hand has the same value as MessageBoxIcon.Error;
            // _CryptoEngine.Decrypt uses this method for decryption failures.
            MessageBox.Show(Mesaj, Baslik, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static void bilgi_mesaj(string Mesaj, string Baslik)
        {
            // Asterisk has the same value as Information.
            MessageBox.Show(Mesaj, Baslik, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void islem_tamam_mesaj(string Mesaj, string Baslik)
        {
            // No icon is shown, so only the title and text tell this box apart.
            MessageBox.Show(Mesaj, Baslik, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Shows Yazi above DataTablo in a modal window; a null table gives a grid with no data.
        /// </summary>
        public static void EkranaDokumVeDataVer(string Yazi, DataTable DataTablo, string Başlık)
        {
            Form f = new Form();
            f.Text = Başlık;
            try
            {
                SplitContainer Splitim = new SplitContainer();
                Splitim.Dock = DockStyle.Fill;
                // Horizontal orientation stacks the panels, so Panel1 is the upper part and Panel2
                // the lower.
                Splitim.Orientation = Orientation.Horizontal;
                Splitim.SplitterDistance = 190;
                f.Controls.Add(Splitim);
                TextBox txt = new TextBox();
                // Without Multiline the text box would show a single line and could not fill the
                // docked panel.
                txt.Multiline = true;
                txt.Dock = DockStyle.Fill;
                txt.Text = Yazi;
                Splitim.Panel1.Controls.Add(txt);
                DataGridView dgTablo = new DataGridView();
                dgTablo.Dock = DockStyle.Fill;
                dgTablo.DataSource = DataTablo;
                Splitim.Panel2.Controls.Add(dgTablo);
                // ShowDialog blocks until the user closes the form. Dispose then frees it, since a
                // form shown modally is not disposed on closing.
                f.ShowDialog();
                f.Dispose();
            }
            catch (Exception exp)
            {
                // Failures inside the try become an error box, so the caller gets no exception
                // from building or showing the window.
                hata_mesaj(exp.Message, "Forma Çıktı Verme Hatası");
            }
        }

        /// <summary>
        /// Takes the most general exception type. The other three overloads run the same code, and
        /// the compiler picks one by the argument's declared type. An Exception variable holding a
        /// FormatException therefore still comes here.
        /// </summary>
        public static void EkranaHataDetaylalarınıVer(Exception ex, string Başlık)
        {
            Form f = new Form();
            f.Text = "Hata Raporlama :" + Başlık;
            try
            {
                SplitContainer Splitim = new SplitContainer();
                Splitim.Dock = DockStyle.Fill;
                Splitim.Orientation = Orientation.Horizontal;
                Splitim.SplitterDistance = 190;
                f.Controls.Add(Splitim);
                RichTextBox txt = new RichTextBox();
                txt.Multiline = true;
                txt.Dock = DockStyle.Fill;
                // Concatenation turns null parts into empty text, so a missing inner exception or
                // help link leaves its label with nothing after it. A present inner exception adds
                // its ToString output. Each "\n" starts a new line in the RichTextBox.
                txt.Text = "Hata :" + ex.Message + " \n";
                txt.Text = txt.Text + " Hata Kaynağı :" + ex.Source + " \n";
                txt.Text = txt.Text + " Hata Yığın İzleme :" + ex.StackTrace + " \n";
                txt.Text = txt.Text + " Hata İç İstisna :" + ex.InnerException + " \n";
                txt.Text = txt.Text + " Hata Hedef Sitesi :" + ex.TargetSite + " \n";
                txt.Text = txt.Text + " Hata Yardım Linki :" + ex.HelpLink;
                Splitim.Panel1.Controls.Add(txt);
                DataGridView dg = new DataGridView();
                dg.Dock = DockStyle.Fill;
                // Two text columns, 100 and 400 pixels wide, hold each Data key and value.
                dg.Columns.Add("Key", "Hata Key");
                dg.Columns.Add("Value", "Hata Değeri");
                dg.Columns[0].Width = 100;
                dg.Columns[1].Width = 400;
                // Data is an IDictionary enumerated as DictionaryEntry pairs; an exception with no
                // Data entries leaves the grid without rows.
                foreach (DictionaryEntry i in ex.Data)
                {
                    dg.Rows.Add(i.Key, i.Value);
                }
                Splitim.Panel2.Controls.Add(dg);
                // As in EkranaDokumVeDataVer, this blocks until the form is closed and then
                // disposes it.
                f.ShowDialog();
                f.Dispose();
            }
            catch (Exception exp)
            {
                hata_mesaj(exp.Message, "Forma Çıktı Verme Hatası");
            }
        }

        /// <summary>
        /// Same body as the Exception overload, reached when the argument's declared type is
        /// FormatException.
        /// </summary>
        public static void EkranaHataDetaylalarınıVer(FormatException ex, string Başlık)
        {
            Form f = new Form();
            f.Text = "Hata Raporlama :" + Başlık;
            try
            {
                SplitContainer Splitim = new SplitContainer();
                Splitim.Dock = DockStyle.Fill;
                Splitim.Orientation = Orientation.Horizontal;
                Splitim.SplitterDistance = 190;
                f.Controls.Add(Splitim);
                RichTextBox txt = new RichTextBox();
                txt.Multiline = true;
                txt.Dock = DockStyle.Fill;
                txt.Text = "Hata :" + ex.Message + " \n";
                txt.Text = txt.Text + " Hata Kaynağı :" + ex.Source + " \n";
                txt.Text = txt.Text + " Hata Yığın İzleme :" + ex.StackTrace + " \n";
                txt.Text = txt.Text + " Hata İç İstisna :" + ex.InnerException + " \n";
                txt.Text = txt.Text + " Hata Hedef Sitesi :" + ex.TargetSite + " \n";
                txt.Text = txt.Text + " Hata Yardım Linki :" + ex.HelpLink;
                Splitim.Panel1.Controls.Add(txt);
                DataGridView dg = new DataGridView();
                dg.Dock = DockStyle.Fill;
                dg.Columns.Add("Key", "Hata Key");
                dg.Columns.Add("Value", "Hata Değeri");
                dg.Columns[0].Width = 100;
                dg.Columns[1].Width = 400;
                foreach (DictionaryEntry i in ex.Data)
                {
                    dg.Rows.Add(i.Key, i.Value);
                }
                Splitim.Panel2.Controls.Add(dg);
                f.ShowDialog();
                f.Dispose();
            }
            catch (Exception exp)
            {
                hata_mesaj(exp.Message, "Forma Çıktı Verme Hatası");
            }
        }

        /// <summary>
        /// Same body again, for a declared OverflowException.
        /// </summary>
        public static void EkranaHataDetaylalarınıVer(OverflowException ex, string Başlık)
        {
            Form f = new Form();
            f.Text = "Hata Raporlama :" + Başlık;
            try
            {
                SplitContainer Splitim = new SplitContainer();
                Splitim.Dock = DockStyle.Fill;
                Splitim.Orientation = Orientation.Horizontal;
                Splitim.SplitterDistance = 190;
                f.Controls.Add(Splitim);
                RichTextBox txt = new RichTextBox();
                txt.Multiline = true;
                txt.Dock = DockStyle.Fill;
                txt.Text = "Hata :" + ex.Message + " \n";
                txt.Text = txt.Text + " Hata Kaynağı :" + ex.Source + " \n";
                txt.Text = txt.Text + " Hata Yığın İzleme :" + ex.StackTrace + " \n";
                txt.Text = txt.Text + " Hata İç İstisna :" + ex.InnerException + " \n";
                txt.Text = txt.Text + " Hata Hedef Sitesi :" + ex.TargetSite + " \n";
                txt.Text = txt.Text + " Hata Yardım Linki :" + ex.HelpLink;
                Splitim.Panel1.Controls.Add(txt);
                DataGridView dg = new DataGridView();
                dg.Dock = DockStyle.Fill;
                dg.Columns.Add("Key", "Hata Key");
                dg.Columns.Add("Value", "Hata Değeri");
                dg.Columns[0].Width = 100;
                dg.Columns[1].Width = 400;
                foreach (DictionaryEntry i in ex.Data)
                {
                    dg.Rows.Add(i.Key, i.Value);
                }
                Splitim.Panel2.Controls.Add(dg);
                f.ShowDialog();
                f.Dispose();
            }
            catch (Exception exp)
            {
                hata_mesaj(exp.Message, "Forma Çıktı Verme Hatası");
            }
        }

        /// <summary>
        /// Same body again, for a declared ArgumentNullException. Its Message includes the
        /// parameter name when one was given.
        /// </summary>
        public static void EkranaHataDetaylalarınıVer(ArgumentNullException ex, string Başlık)
        {
            Form f = new Form();
            f.Text = "Hata Raporlama :" + Başlık;
            try
            {
                SplitContainer Splitim = new SplitContainer();
                Splitim.Dock = DockStyle.Fill;
                Splitim.Orientation = Orientation.Horizontal;
                Splitim.SplitterDistance = 190;
                f.Controls.Add(Splitim);
                RichTextBox txt = new RichTextBox();
                txt.Multiline = true;
                txt.Dock = DockStyle.Fill;
                txt.Text = "Hata :" + ex.Message + " \n";
                txt.Text = txt.Text + " Hata Kaynağı :" + ex.Source + " \n";
                txt.Text = txt.Text + " Hata Yığın İzleme :" + ex.StackTrace + " \n";
                txt.Text = txt.Text + " Hata İç İstisna :" + ex.InnerException + " \n";
                txt.Text = txt.Text + " Hata Hedef Sitesi :" + ex.TargetSite + " \n";
                txt.Text = txt.Text + " Hata Yardım Linki :" + ex.HelpLink;
                Splitim.Panel1.Controls.Add(txt);
                DataGridView dg = new DataGridView();
                dg.Dock = DockStyle.Fill;
                dg.Columns.Add("Key", "Hata Key");
                dg.Columns.Add("Value", "Hata Değeri");
                dg.Columns[0].Width = 100;
                dg.Columns[1].Width = 400;
                foreach (DictionaryEntry i in ex.Data)
                {
                    dg.Rows.Add(i.Key, i.Value);
                }
                Splitim.Panel2.Controls.Add(dg);
                f.ShowDialog();
                f.Dispose();
            }
            catch (Exception exp)
            {
                hata_mesaj(exp.Message, "Forma Çıktı Verme Hatası");
            }
        }
    }
}
