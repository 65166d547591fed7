/*
 * Sets up DevExpress check-as-you-type spelling for a form's controls using ISpell dictionary
 * files. Initialize binds the checker to its parent container, then looks for an alphabet, word
 * list and grammar file that all sit in one folder. It tries a Spelling Dictionaries subfolder
 * under the product's common application data path, then the entry assembly's folder and this
 * assembly's folder, each first with that subfolder and then directly. Only when a full set is
 * found does it add the dictionary, switch to as-you-type mode and enable the menu on the given
 * controls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraSpellChecker;

using DorsaVo.Common.Interface;
using static DorsaVo.Common.Services.CreationFactory;

namespace DorsaVo.Common.Ux {
   public static class SpellCheckerHelper {
      private const string spellingDictionariesPath = "Spelling Dictionaries";

      /// <summary>
      /// Returns whether the dictionary files were found. ParentContainer is set either way, but
      /// when nothing is found no other option changes and the controls are left untouched.
      /// </summary>
      public static bool Initialize(Control parentContainer, SpellChecker spellChecker,
         params Control[] controlsToSpellCheck) {
         spellChecker.ParentContainer = parentContainer;
         var dictionary = new SpellCheckerISpellDictionary();
         bool dictionariesFound = InitializeDictionary(dictionary);
         if (dictionariesFound) {
            spellChecker.CheckAsYouTypeOptions.CheckControlsInParentContainer = true;
            // The checker and the dictionary both take the calling thread's culture, so the two
            // match.
            spellChecker.Culture = Thread.CurrentThread.CurrentCulture;

            spellChecker.Dictionaries.Add(dictionary);

            spellChecker.SpellCheckMode = SpellCheckMode.AsYouType;

            foreach (var control in controlsToSpellCheck) {
               InitializeControl(spellChecker, control);
            }
         }

         return dictionariesFound;
      }

      public static void InitializeControl(SpellChecker spellChecker, Control controlToSpellCheck) {
         // Each control gets its own new OptionsSpelling with default settings.
         var optionsSpelling = new OptionsSpelling();

         spellChecker.SetShowSpellCheckMenu(controlToSpellCheck, true);
         spellChecker.SetSpellCheckerOptions(controlToSpellCheck, optionsSpelling);
      }

      /// <summary>
      /// Earlier entries win. For an entry folder C:\App the list holds the common data path's
      /// Spelling Dictionaries, C:\App\Spelling Dictionaries, C:\App, then the same two for this
      /// assembly's folder, which may repeat the entry folder's paths without harm.
      /// </summary>
      private static List<string> GetPossibleDictionaryPaths() {
         List<string> possiblePaths = new List<string>();
         IProductInformation productInformation = Factory.GetInterfacedInstance<IProductInformation>();
         possiblePaths.Add(PathHelper.CombinePaths(productInformation.CommonPath(Environment.SpecialFolder.CommonApplicationData),
                                                   spellingDictionariesPath));

         // GetEntryAssembly can be null when the process was not started from a managed
         // executable; those two paths are then skipped.
         if (Assembly.GetEntryAssembly() != null) {
            string entryLocation = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            possiblePaths.Add(PathHelper.CombinePaths(entryLocation, spellingDictionariesPath));
            possiblePaths.Add(entryLocation);
         }

         string executingLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
         possiblePaths.Add(PathHelper.CombinePaths(executingLocation, spellingDictionariesPath));
         possiblePaths.Add(executingLocation);

         return possiblePaths;
      }

      private static bool InitializeDictionary(SpellCheckerISpellDictionary dictionary) {
         dictionary.CacheKey = null;
         dictionary.Culture = Thread.CurrentThread.CurrentCulture;

         return InitializeDictionaryFiles(dictionary);
      }

      private static bool InitializeDictionaryFiles(SpellCheckerISpellDictionary dictionary) {
         bool dictionariesFound = false;

         // The three file names are fixed; a folder must contain all of them to be used.
         dictionariesFound = LoadDictionaryFiles(dictionary, "Alphabet.ltr", "WordList.dic", "Grammar.gra");
         return dictionariesFound;
      }

      private static bool LoadDictionaryFiles(SpellCheckerISpellDictionary dictionary, string alphabetFileName,
         string dictionaryFileName, string grammarFileName) {
         bool dictionaryFilesFound = false;

         var possibleDictionaryPaths = GetPossibleDictionaryPaths();

         // Stops at the first folder holding all three files, so the paths set below never mix
         // files from different folders.
         foreach (var possibleDictionaryPath in possibleDictionaryPaths) {
            if (DictionaryFilesFound(possibleDictionaryPath, alphabetFileName, dictionaryFileName, grammarFileName)) {
               dictionary.AlphabetPath = PathHelper.CombinePaths(possibleDictionaryPath, alphabetFileName);
               dictionary.DictionaryPath = PathHelper.CombinePaths(possibleDictionaryPath, dictionaryFileName);
               dictionary.GrammarPath = PathHelper.CombinePaths(possibleDictionaryPath, grammarFileName);
               dictionaryFilesFound = true;
               break;
            }
         }

         return dictionaryFilesFound;
      }

      /// <summary>
      /// The checks stop at the first missing file.
      /// </summary>
      private static bool DictionaryFilesFound(string possibleDictionaryPath, string alphabetFileName, string dictionaryFileName, string grammarFileName) {
         if (File.Exists(PathHelper.CombinePaths(possibleDictionaryPath, alphabetFileName))) {
            if (File.Exists(PathHelper.CombinePaths(possibleDictionaryPath, dictionaryFileName))) {
               if (File.Exists(PathHelper.CombinePaths(possibleDictionaryPath, grammarFileName))) {
                  return true;
               }
            }
         }

         return false;
      }
   }
}
