/*
 * Drives real screens of the program through their editor controls and checks what a user would
 * see or get. The cases cover dates and list entries chosen by mouse, keys typed into a combo,
 * label sizes and colours, hover tips and wizard pages. Post puts mouse and key input into the
 * message queue, so the program's own loop dispatches it like real input. Most screens block in a
 * modal dialog or message loop, so the actions are queued with OnIdle before the blocking call.
 * Each step then runs on a later idle pass, after the previous one has taken effect, and Open<T>
 * lets a step wait until its form is shown and loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MySql.Data.MySqlClient;
using Xunit;
using ZenlaVik;

namespace Enterprise.Tests
{
    // The DevExpress stand-in's editors on the screens that showed their faults: drop-downs chosen by mouse,
    // typing into a combo, labels sized to their text, button tips, the RKSV wizard's pages.
    [Collection("Windows")]
    public class EditorsStandInScreensTests
    {
        /// <summary>
        /// Standard window message codes for left button down, left button up and a typed
        /// character.
        /// </summary>
        const int WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_CHAR = 0x0102;

        static object Scalar(MySqlConnection con, string sql) => new MySqlCommand(sql, con).ExecuteScalar();

        // Puts a window message in the queue as the display does, for the program's message loop to handle.
        static void Post(Control c, int msg, int wParam, int lParam)
        {
            // The internal XplatUI.PostMessage and the Msg enum are looked up by name in the
            // Windows Forms assembly. The call goes through reflection with the control's window
            // handle.
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msgType = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { c.Handle, Enum.ToObject(msgType, msg), (IntPtr)wParam, (IntPtr)lParam });
        }

        static void Click(Control c, int x, int y)
        {
            // lParam packs client coordinates with y in the high and x in the low 16 bits: x=5,
            // y=20 gives 0x00140005. wParam 1 on the down message flags the left button as held.
            Post(c, WM_LBUTTONDOWN, 1, (y << 16) | x);
            Post(c, WM_LBUTTONUP, 0, (y << 16) | x);
        }

        // Runs the steps one after the other while the screen's message loop is idle (not again inside a step's
        // message boxes); a step that returns false is asked again.
        static void OnIdle(params Func<bool>[] steps)
        {
            // Needs at least one step, because Peek on an empty queue throws. Steps run in the
            // given order, one per idle pass, and a step is dequeued only when it returns true, so
            // one returning false is tried again on the next pass.
            var queue = new Queue<Func<bool>>(steps);
            bool busy = false;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Makes a nested Idle, raised by a message loop that a step opened, return at once
                // instead of starting the same step again.
                if (busy)
                {
                    return;
                }
                busy = true;
                if (queue.Peek()())
                {
                    queue.Dequeue();
                }
                busy = false;
                // The handler removes itself after the last step, so it does not stay on
                // Application.Idle for later tests.
                if (queue.Count == 0)
                {
                    Application.Idle -= idle;
                }
            };
            Application.Idle += idle;
        }

        // The screen once shown and loaded (a message box of its Load runs a loop of its own).
        static T Open<T>() where T : Form => new System.Diagnostics.StackTrace().GetFrames().Any(fr => fr.GetMethod().Name == "OnLoad") ? null : Application.OpenForms.OfType<T>().FirstOrDefault(f => f.IsHandleCreated && f.Visible);

        // The cash book as the accounting menu opens it, with a cash account and yesterday's closing.
        static frmVouchers CashBook(MySqlConnection con, AppSettings settings)
        {
            // The cash account and a closing dated one day back let "Neu" open the entry dialog.
            // The Load handler is called directly before Show so the screen is ready when it is
            // returned.
            new MySqlCommand("INSERT INTO tblAccounts (ID, Lettering, IsCashAccount) VALUES ('2700', 'Kassa', 1)", con).ExecuteNonQuery();
            new MySqlCommand("INSERT INTO tblVouchersCashBook (IdCompany, DateOfCashBook, ValueSystem, ValueManual) VALUES (1, NOW() - INTERVAL 1 DAY, 100, 100)", con).ExecuteNonQuery();
            var book = new frmVouchers(settings) { mbIsCashBook = true };
            Dialogs.Call(book, "frmVouchers_Load", book, EventArgs.Empty);
            book.Show();
            return book;
        }

        // Cash book "Neu": the date's drop-down shows the month's days (Mono's calendar drew none), and a click on one sets the date.
        [Fact]
        public void CashBookEntry_DateDropDownShowsItsDaysAndTakesTheClickedOne()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                DateEdit date = null;
                int dark = 0;
                object chosen = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    frmVouchers book = CashBook(con, settings);
                    frmVouchersDatas datas = null;
                    MonthCalendar calendar = null;
                    // Queued before btnNew_Click, which does not return while the entry dialog is
                    // open, so each step runs inside that dialog's loop.
                    OnIdle(
                        () => (datas = Open<frmVouchersDatas>()) != null,
                        () =>
                        {
                            date = Dialogs.Field<DateEdit>(datas, "pteDateOfVoucher");
                            date.EditValue = DateTime.Today;
                            date.ShowPopup();
                            return true;
                        },
                        () =>
                        {
                            // The calendar comes from DateEdit's private field. Its drawn image is
                            // scanned for pixels with brightness below 0.3, leaving out the bottom
                            // 20 rows, and more than 300 are expected.
                            calendar = (MonthCalendar)typeof(DateEdit).GetField("calendar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(date);
                            using (var bmp = new System.Drawing.Bitmap(calendar.Width, calendar.Height))
                            {
                                calendar.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));
                                for (int x = 0; x < bmp.Width; x++)
                                    for (int y = 0; y < bmp.Height - 20; y++)
                                        if (bmp.GetPixel(x, y).GetBrightness() < 0.3f) dark++;
                            }
                            // Scans the calendar row by row for the first point whose hit test is
                            // the target day cell, so the click lands 3 pixels inside that cell's
                            // top-left corner. The target is the 10th of this month, or the 11th
                            // when today is the 10th, so it always differs from the value just
                            // set. With today the 25th, AddDays(10 - 25) gives the 10th.
                            var at = Enumerable.Range(0, calendar.Width * calendar.Height).Select(i => new System.Drawing.Point(i % calendar.Width, i / calendar.Width))
                                .First(pt => { var h = calendar.HitTest(pt); return h.HitArea == MonthCalendar.HitArea.Date && h.Time.Date == DateTime.Today.AddDays(DateTime.Today.Day == 10 ? 1 : 10 - DateTime.Today.Day); });
                            Click(calendar, at.X + 3, at.Y + 3);
                            return true;
                        },
                        () =>
                        {
                            // By this pass the posted clicks have been handled, so EditValue holds
                            // the clicked day. The popup must already be closed.
                            chosen = date.EditValue;
                            datas.Close();
                            return true;
                        });
                    Dialogs.Call(book, "btnNew_Click", book, EventArgs.Empty);
                    book.Dispose();
                });
                Assert.Equal(DateTime.Today.AddDays(DateTime.Today.Day == 10 ? 1 : 10 - DateTime.Today.Day), ((DateTime)chosen).Date);
                Assert.True(dark > 300, "dark pixels of the days: " + dark);
                Assert.False(date.IsPopupOpen);
                settings.CloseConnection();
            }
        }

        // Cash book "Neu": the "Art" chosen in its drop-down with the mouse, then a click elsewhere on the dialog
        // (which ended the program when the closed drop-down had been disposed); the booking keeps its Art.
        [Fact]
        public void CashBookEntry_ArtChosenByMouse_SurvivesTheNextClickAndIsBooked()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    frmVouchers book = CashBook(con, settings);
                    frmVouchersDatas datas = null;
                    ComboBoxEdit art = null;
                    OnIdle(
                        () => (datas = Open<frmVouchersDatas>()) != null,
                        () =>
                        {
                            // The Art combo's popup list is its private ListBox. The entry shown
                            // as Barverkauf is clicked 5 pixels from the left and 2 below its
                            // item's top.
                            art = Dialogs.Field<ComboBoxEdit>(datas, "pcmbIdDocType");
                            art.ShowPopup();
                            return true;
                        },
                        () =>
                        {
                            var list = (ListBox)typeof(ComboBoxEdit).GetField("list", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(art);
                            int i = Enumerable.Range(0, list.Items.Count).First(n => list.GetItemText(list.Items[n]) == "Barverkauf");
                            Click(list, 5, list.GetItemRectangle(i).Y + 2);
                            return true;
                        },
                        () =>
                        {
                            // The following click goes to the dialog itself, after the popup has
                            // closed.
                            Click(datas, 5, 5);
                            return true;
                        },
                        () =>
                        {
                            // With a gross amount of 24, OK books the voucher. Its stored
                            // IdDocType must be 45, and no message may mention a disposed object.
                            Dialogs.Field<Control>(datas, "ptxtGrossAmount").Text = "24";
                            Dialogs.Call(datas, "btnOk_Click", datas, EventArgs.Empty);
                            datas.Close();
                            return true;
                        });
                    Dialogs.Call(book, "btnNew_Click", book, EventArgs.Empty);
                    book.Dispose();
                });
                Assert.DoesNotContain(texts, t => t.Contains("disposed"));
                Assert.Equal(45L, Convert.ToInt64(Scalar(con, "SELECT IdDocType FROM tblVouchers")));
                settings.CloseConnection();
            }
        }

        // The cash book's labels "Von Datum", "Bis Datum", "Filter" are 13 px high in the designer, lower than
        // their text: they take their text's size, as the library's labels do, so that their text is drawn.
        [Fact]
        public void CashBook_LabelsTakeTheSizeOfTheirText()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    frmVouchers book = CashBook(con, settings);
                    // Each label is compared with the height TextRenderer measures for its own
                    // text and font.
                    foreach (string name in new[] { "labelControl1", "labelControl3", "labelControl4" })
                    {
                        var label = Dialogs.Field<LabelControl>(book, name);
                        Assert.True(label.Height >= TextRenderer.MeasureText(label.Text, label.Font).Height, name + " " + label.Size);
                    }
                    book.Dispose();
                });
                settings.CloseConnection();
            }
        }

        // While a message box of the cash book covers it (Mono disables the screen meanwhile), its labels keep their
        // black text instead of turning grey.
        [Fact]
        public void CashBook_LabelsStayBlackWhileItsMessageIsShown()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Yesterday's closing but no cash account: "Neu" only asks for one.
                new MySqlCommand("INSERT INTO tblVouchersCashBook (IdCompany, DateOfCashBook, ValueSystem, ValueManual) VALUES (1, NOW() - INTERVAL 1 DAY, 100, 100)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                int darkest = 255;
                string message = null;
                Exception error = null;
                // Uses its own STA thread instead of Dialogs.Answer so the idle handler can
                // inspect the message box before closing it itself. Exceptions are kept in error
                // and asserted on the test thread after Join.
                var thread = new System.Threading.Thread(() =>
                {
                    try
                    {
                        var book = new frmVouchers(settings) { mbIsCashBook = true };
                        Dialogs.Call(book, "frmVouchers_Load", book, EventArgs.Empty);
                        book.Show();
                        var label = Dialogs.Field<LabelControl>(book, "labelControl3");
                        // Runs on every idle pass but acts only while a visible MessageBoxForm
                        // exists. It reads the box's private text, redraws the label and copies
                        // its screen area.
                        EventHandler idle = (s, e) =>
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                            if (box == null)
                            {
                                return;
                            }
                            message = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string;
                            label.Refresh();
                            System.Drawing.Rectangle r = label.RectangleToScreen(label.ClientRectangle);
                            using (var shot = new System.Drawing.Bitmap(r.Width, r.Height))
                            {
                                using (var g = System.Drawing.Graphics.FromImage(shot))
                                {
                                    g.CopyFromScreen(r.Location, System.Drawing.Point.Empty, r.Size);
                                }
                                for (int x = 0; x < r.Width; x++)
                                {
                                    for (int y = 0; y < r.Height; y++)
                                    {
                                        System.Drawing.Color c = shot.GetPixel(x, y);
                                        // Each pixel counts by its strongest channel and the
                                        // minimum is kept, so only a pixel dark in all of R, G and
                                        // B lowers it. Black text gives 0; a grey of 128,128,128
                                        // gives 128 and fails the bound of 100.
                                        darkest = Math.Min(darkest, Math.Max(c.R, Math.Max(c.G, c.B)));
                                    }
                                }
                            }
                            // Closing the box lets btnNew_Click's modal loop end and the call
                            // return.
                            box.Close();
                        };
                        Application.Idle += idle;
                        Dialogs.Call(book, "btnNew_Click", book, EventArgs.Empty);
                        Application.Idle -= idle;
                        book.Dispose();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                });
                // Background so a hung screen cannot keep the process alive, and STA as Windows
                // Forms needs. After 60 seconds the test gives up.
                thread.IsBackground = true;
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(60000), "timed out");
                Assert.Null(error);
                Assert.Equal("Bitte legen Sie zuerst Kassakonten an !", message);
                Assert.True(darkest < 100, "the label's darkest pixel " + darkest);
                settings.CloseConnection();
            }
        }

        // The cash book's record buttons carry only a blank image and a SuperTip: the tip is their hover text.
        [Fact]
        public void CashBook_ImageButtonsShowTheirSuperTipOnHover()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    frmVouchers book = CashBook(con, settings);
                    // Button tips are held in a private static ToolTip of SuperToolTip, read by
                    // reflection. The New button's tip there must be Neu.
                    var hover = (ToolTip)typeof(DevExpress.Utils.SuperToolTip).GetField("hover", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    Assert.Equal("Neu", hover.GetToolTip(Dialogs.Field<SimpleButton>(book, "btnNew")));
                    book.Dispose();
                });
                settings.CloseConnection();
            }
        }

        // A new appointment: the location typed key by key into its combo (the locations list holds an empty
        // entry) keeps every letter and is saved so.
        [Fact]
        public void Appointment_TypedLocationKeepsItsFirstLetterAndIsShownWhenReopened()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = new frmAppointment(settings, settings.UserId);
                    // Fetched before ShowDialog, and the steps are queued before it too, so they
                    // run inside its modal loop.
                    ComboBoxEdit location = Dialogs.Field<ComboBoxEdit>(form, "pcmbLocations");
                    OnIdle(
                        () => Open<frmAppointment>() == form,
                        () =>
                        {
                            Dialogs.Field<Control>(form, "ptxtSubject").Text = "Baubesprechung";
                            // Keys go to the combo's inner TextBox from TextEdit's private Box
                            // field, focused first. Each character is posted as WM_CHAR with
                            // lParam 1, a repeat count of one.
                            var box = (TextBox)typeof(TextEdit).GetField("Box", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(location);
                            box.Focus();
                            foreach (char c in "Linz Baustelle")
                            {
                                Post(box, WM_CHAR, c, 1);
                            }
                            return true;
                        },
                        () =>
                        {
                            // The posted keys are handled before the loop goes idle again, so this
                            // step sees every letter. btnCheck_Click then saves the appointment.
                            Assert.Equal("Linz Baustelle", location.Text);
                            Dialogs.Call(form, "btnCheck_Click", form, EventArgs.Empty);
                            return true;
                        });
                    form.RecordAdd("");
                    form.ShowDialog();
                    form.Dispose();
                });
                // The saved row is found by its subject, and its location must hold the whole
                // typed text.
                Assert.Equal("Linz Baustelle", Scalar(con, "SELECT Location FROM tblAppointments WHERE Subject = 'Baubesprechung'"));
                // Reopened, the location that is not in the list is shown as it was saved.
                string shown = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = new frmAppointment(settings, settings.UserId);
                    form.Show();
                    form.RecordReadAndDisplay(Convert.ToString(Scalar(con, "SELECT ID FROM tblAppointments WHERE Subject = 'Baubesprechung'")), ZallaFen.ExHandler.enuExHandling.ThrowException);
                    shown = Dialogs.Field<ComboBoxEdit>(form, "pcmbLocations").Text;
                    form.Close();
                });
                Assert.Equal("Linz Baustelle", shown);
                settings.CloseConnection();
            }
        }

        // Stammdaten > Adressen: the notes show as many lines as their editor is high, not one.
        [Fact]
        public void Address_NotesShowTheirWholeHeight()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                int editor = 0, box = -1;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (frmAdress)AppRoutines.GetFormByName("frmAdress", settings);
                    form.Show();
                    // DoEvents lets the shown form finish its layout before the sizes are read.
                    Application.DoEvents();
                    MemoEdit notes = Dialogs.Field<MemoEdit>(form, "ptxtNotice");
                    editor = notes.ClientSize.Height;
                    // box starts at -1 so the Equal fails if it is never measured. The notes
                    // editor must be taller than 40 pixels, and its single inner TextBox exactly
                    // as high as its client area.
                    box = notes.Controls.OfType<TextBox>().Single().Height;
                    form.Close();
                });
                Assert.True(editor > 40);
                Assert.Equal(editor, box);
                settings.CloseConnection();
            }
        }

        // Setup "Kassa RKSV", "Neu": the RKSV wizard opens on its welcome page with its texts and Back / Next / Cancel,
        // and Next goes on to the master data page.
        [Fact]
        public void RksvWizard_ShowsItsWelcomePageAndGoesOnWithNext()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                string welcome = null, next = null;
                string[] buttons = null;
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var boxes = new frmCashBox_Datas(settings);
                    boxes.Show();
                    // Waits for the wizard that btnNew_Click opens, then reads its labels, clicks
                    // Weiter and reads the labels of the page it moves to.
                    OnIdle(
                        () => Open<frmCashBox_Wizard>() != null,
                        () =>
                        {
                            frmCashBox_Wizard wizard = Open<frmCashBox_Wizard>();
                            var control = Dialogs.Field<DevExpress.XtraWizard.WizardControl>(wizard, "wizardControl1");
                            welcome = string.Join(" | ", control.Controls.OfType<Label>().Select(l => l.Text));
                            // Only panels that are not wizard pages are searched, so the buttons
                            // found are the navigation bar's, in their order.
                            List<Button> all = control.Controls.OfType<Panel>().Where(p => !(p is DevExpress.XtraWizard.BaseWizardPage)).SelectMany(p => p.Controls.OfType<Button>()).ToList();
                            buttons = all.Select(b => b.Text).ToArray();
                            all.First(b => b.Text == "Weiter >").PerformClick();
                            next = string.Join(" | ", control.Controls.OfType<Label>().Select(l => l.Text));
                            wizard.Close();
                            return true;
                        });
                    Dialogs.Call(boxes, "btnNew_Click", boxes, EventArgs.Empty);
                    boxes.Close();
                });
                // If the wizard never showed, the collected message texts are reported as the
                // reason.
                Assert.True(welcome != null, string.Join(" | ", texts));
                Assert.Contains("Willkommen beim RKSV Assistenten" + Environment.NewLine + "Dieser Assistent hilft Ihnen", welcome);
                Assert.Equal(new[] { "< Zurück", "Weiter >", "Abbrechen" }, buttons);
                Assert.Contains("Stammdaten anlegen" + Environment.NewLine + "Festelgen der grundlegenden Kassendaten", next);
                settings.CloseConnection();
            }
        }

        // Adressen, New: a click into Telefon leaves Ort, whose Leave shows the zip database's message (no OLE DB
        // here); once it is answered, Telefon does not keep the mouse, so that the next click goes where it is made.
        [Fact]
        public void Address_ClickThatShowsTheZipMessage_LeavesTheMouseFree()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                bool down = false, captured = true;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (frmAdress)AppRoutines.GetFormByName("frmAdress", settings);
                    form.Show();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    // The phone editor's first child is the control that receives the click and
                    // whose MouseDown and Capture are checked.
                    Control phone = Dialogs.Field<Control>(form, "ptxtPhone").Controls[0];
                    phone.MouseDown += (s, e) => down = true;
                    OnIdle(
                        () =>
                        {
                            // Focus goes to the city field first, so the click into the phone
                            // field makes the city field lose focus and show its message, which is
                            // answered OK.
                            Dialogs.Field<TextEdit>(form, "pcmbCity").Focus();
                            Click(phone, 5, 5);
                            return true;
                        },
                        () =>
                        {
                            // The step returns false, and is retried on later passes, until the
                            // click's MouseDown has reached the phone field. Only then is Capture
                            // read.
                            if (!down)
                            {
                                return false;
                            }
                            captured = phone.Capture;
                            form.Close();
                            return true;
                        });
                    // Application.Run supplies the loop the steps need and returns when the second
                    // step closes the form. captured starts true, so the assertion fails if that
                    // step never ran.
                    Application.Run(form);
                });
                Assert.Contains(texts, t => t.Contains("OleDb"));
                Assert.False(captured);
                settings.CloseConnection();
            }
        }
    }
}
