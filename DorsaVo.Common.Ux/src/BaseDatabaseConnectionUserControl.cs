/*
 * Base DevExpress user control whose overridable hooks for initialization, refreshing controls,
 * validating the connection, validation rules and teardown do nothing or return true by default.
 * Initialize(purpose) records the connection purpose before running the virtual Initialize hook.
 * Wait or busy state is passed to subscribers through a custom event that can be subscribed from
 * several threads at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
	using DorsaVo.Common.Interface;

	public class BaseDatabaseConnectionUserControl : DevExpress.XtraEditors.XtraUserControl, IUserControl 
	{
        #region Declarações
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created in InitializeComponent with automatic validation mode and owned by the
        /// components container, so Dispose releases it.
        /// </summary>
        protected DorsaVo.Common.Ux.QpDXValidationProvider dxValidationProvider;
        #endregion

        #region Construtores

        public BaseDatabaseConnectionUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
        #endregion

        #region Propriedades

        /// <summary>
        /// Defaults to true, so any subclass that does not override this reports that the
        /// connection can be used.
        /// </summary>
        public virtual bool CanUseDatabaseConnection
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Can only be set through Initialize(purpose), so it keeps its default value until that
        /// overload runs.
        /// </summary>
        public DatabaseConnectionPurpose ConnectionPurpose { get; private set; }
        #endregion

        #region Métodos

        public virtual void Finalization()
        {
        }

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Sets the purpose before calling the virtual Initialize so that an override can already
        /// read ConnectionPurpose.
        /// </summary>
        public void Initialize(DatabaseConnectionPurpose purpose)
        {
            this.ConnectionPurpose = purpose;

            this.Initialize();
        }

        public virtual void UpdateControls()
        {
        }

        public virtual bool ValidateConnection()
        {
            return true;
        }

        public virtual void SetValidationRule(ValidationRuleSection ruleSection, BaseStandardValidationRule validationRule)
        {
        }

        private WaitNotification waitNotificationHandler = null;
        /// <summary>
        /// The accessors read the handler, combine or remove, then swap with CompareExchange and
        /// loop until no other thread changed the field in between, so concurrent subscriptions are
        /// not lost.
        /// </summary>
        public event WaitNotification OnWaitNotification
        {
            add
            {
                WaitNotification check;
                WaitNotification current = this.waitNotificationHandler;
                do
                {
                    check = current;
                    WaitNotification comb = (WaitNotification)Delegate.Combine(check, value);
                    current = System.Threading.Interlocked.CompareExchange(ref waitNotificationHandler, comb, check);
                } while (check != current);
            }
            remove
            {
                WaitNotification so1;
                WaitNotification so2 = this.waitNotificationHandler;
                do
                {
                    so1 = so2;
                    WaitNotification newEvent = (WaitNotification)Delegate.Remove(so1, value);
                    so2 = System.Threading.Interlocked.CompareExchange(ref waitNotificationHandler, newEvent, so1);
                } while (so1 != so2);
            }
        }

        public void DoWaitNotification(object sender, bool waiting)
        {
            DoWaitNotification(sender, waiting, string.Empty);
        }

        /// <summary>
        /// Does nothing when there are no subscribers, and handlers receive this control as their
        /// sender.
        /// </summary>
        public void DoWaitNotification(object sender, bool waiting, string message)
        {
            if (waitNotificationHandler != null)
            {
                waitNotificationHandler(this, waiting, message);
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.dxValidationProvider = new QpDXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // BaseDatabaseConnectionUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseDatabaseConnectionUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion

        /// <summary>
        /// Disposes the components container, which also disposes the validation provider, before
        /// the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
