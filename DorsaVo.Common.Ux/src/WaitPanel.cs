/*
 * Shows a borderless, 60%-opaque overlay form with a centred progress animation over a given
 * screen rectangle while other work runs, driven by a BackgroundWorker. Start creates a new worker
 * and passes the rectangle to DoWork, which builds and shows the overlay and then pumps messages
 * until cancellation is requested. Stop asks for that cancellation, and the completion handler
 * clears IsActive so that Start can run again. IsActive is the shared guard: Start while active is
 * ignored, and Stop while inactive does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorsaVo.Common.Services;


namespace DorsaVo.Common.Ux
{
    public class WaitPanel : IDisposable
    {
        /// <summary>
        /// Each activating Start replaces this worker, and Stop cancels whichever worker is
        /// current.
        /// </summary>
        private BackgroundWorker backgroundWorker;

        public WaitPanel()
        {
            
        }
        public bool IsActive { get; set; }

        public void Dispose()
        {
        }

        public void Start(Form owner)
        {
            // The owner's bounds are read once, at call time, so the overlay does not follow later
            // moves or resizes of the form.
            Start(new Rectangle(owner.Left,owner.Top,owner.Width,owner.Height));
        }

        public void Start(Rectangle rectangle)
        {
            
            // IsActive is cleared only in the completion handler, so a Start issued after Stop but
            // before the worker finishes is still ignored.
            if (IsActive == false)
            {
                IsActive = true;

                this.backgroundWorker = new BackgroundWorker();
                this.backgroundWorker.WorkerSupportsCancellation = true;
                this.backgroundWorker.DoWork += new DoWorkEventHandler(this.DoWork);
                this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
                this.backgroundWorker.RunWorkerAsync(rectangle);    
            }
        }


        public void Stop()
        {
            if (IsActive == true)
            {
                // This only sets CancellationPending; DoWork sees it within about 100 ms, hides
                // and disposes the form, and then the completion handler resets IsActive.
                this.backgroundWorker.CancelAsync();  
            }
        }

        void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsActive = false;
        }

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            Form splashForm = new Form();
            try
            {
                splashForm.UseWaitCursor = true;
                splashForm.ShowInTaskbar = false;
                splashForm.StartPosition = FormStartPosition.Manual;
                splashForm.FormBorderStyle = FormBorderStyle.None;
                splashForm.Opacity = 0.6f;
                var r1 = (Rectangle) e.Argument;
                splashForm.Location = new Point(r1.Left,r1.Top);
                splashForm.Width = r1.Width;
                splashForm.Height = r1.Height;
                PictureBox pic = new PictureBox();
                pic.Parent = splashForm;
                pic.Dock = DockStyle.Fill;
                // The relative path resolves against the process's current directory.
                pic.Image = Image.FromFile(@"Resources\progress.gif");
                pic.SizeMode = PictureBoxSizeMode.CenterImage;
                splashForm.Show();

                while (worker.CancellationPending == false)
                {
                    // DoEvents keeps the overlay painting and the GIF animating while the loop
                    // polls for cancellation every 100 ms.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                splashForm.Hide();
            }
            finally
            {
                // The finally block disposes the form even when setup throws, for example when the
                // image file cannot be loaded.
                if (splashForm != null)
                {
                    splashForm.Dispose();
                }
            }
        }

    }
}
