/*
 * Lists installed font family names on a BackgroundWorker, optionally keeping only families that
 * contain a given character, and stores the result as a list in IState under a name the caller
 * chooses. GetFonts starts the worker with a StateInfo; the work handler first stores an empty
 * list under that name, then fills the shared fonts buffer and records stateName. The completion
 * handler copies the buffer into the injected state and clears it for the next run. Calling
 * GetFonts again while the worker is still busy makes RunWorkerAsync throw
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools.Ux;

namespace DorsaVo.Common.Services.Ux
{
    public class GatherFonts : IDisposable
    {
        #region Fields

        #region Private Fields

        private readonly BackgroundWorker backgroundWorker;
        /// <summary>
        /// The worker thread fills this buffer and the completion handler reads it; it is emptied
        /// after each publish.
        /// </summary>
        private readonly List<string> fonts;
        private readonly IState state;
        private string stateName;

        #endregion Private Fields

        #endregion Fields

        #region Constructors

        public GatherFonts(IState state)
        {
            this.state = state;
            fonts = new List<string>();

            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += backgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
        }

        #endregion Constructors

        #region Public Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// When called from the finalizer (disposing false) the worker is not touched, since it may
        /// already have been finalized.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            if (backgroundWorker != null)
            {
                backgroundWorker.Dispose();
            }
        }

        #endregion Protected Methods

        #region Destructors

        ~GatherFonts()
        {
            Dispose(false);
        }

        #endregion Destructors

        #region Private Methods

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This IState comes from CreationFactory rather than the constructor, and only
            // receives the empty placeholder list.
            IState state = CreationFactory.Factory.GetInterfacedInstance<IState>();
            var stateInfo = e.Argument as StateInfo;
            state.SetState(stateInfo.StateName, new List<string>());
            // The string-only GetFonts leaves the character at '\0', so it takes the unfiltered
            // branch; passing '\0' to the char overload does the same.
            if (stateInfo.CharacterMustExistInFont == default(char))
            {
                DoGetFonts(stateInfo.StateName);
            }
            else
                DoGetFonts(stateInfo.CharacterMustExistInFont, stateInfo.StateName);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A copy is stored so that clearing the buffer on the next line does not also empty
            // the published list.
            state.SetState(stateName, new List<string>(fonts));
            fonts.Clear();
        }

        public void GetFonts(char characterMustExistInFont, string stateName)
        {
            backgroundWorker.RunWorkerAsync(new StateInfo {StateName = stateName, CharacterMustExistInFont = characterMustExistInFont});
        }

        public void GetFonts(string stateName)
        {
            backgroundWorker.RunWorkerAsync(new StateInfo {StateName = stateName});
        }

        private void DoGetFonts(char characterMustExistInFont, string stateName)
        {
            this.stateName = stateName;
            IEnumerable<string> fontsEnumerable = FontFamily.Families.Where(f => FontHelper.FontContainsCharacter(f, characterMustExistInFont)).Select(f => f.Name);
            fonts.AddRange(fontsEnumerable);
        }

        private void DoGetFonts(string stateName)
        {
            this.stateName = stateName;
            IEnumerable<string> fontsEnumerable = FontFamily.Families.Select(f => f.Name);
            fonts.AddRange(fontsEnumerable);
        }

        #endregion Private Methods

        #region Nested Types

        private class StateInfo
        {
            public char CharacterMustExistInFont { get; set; }
            public string StateName { get; set; }
        }

        #endregion Nested Types
    }
}
