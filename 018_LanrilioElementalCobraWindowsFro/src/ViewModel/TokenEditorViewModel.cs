/*
 * Edits a template text made of literal text and {...} placeholders, kept in two synchronized
 * forms: the ordered Tokens collection and the raw TokenText string, which the two full-path modes
 * prefix with a base directory. List edits (add, delete, move, or a property change on a listed
 * token) regenerate the text through generateAndUpdateTokenTextFromList. Setting TokenText
 * re-parses the list through updateTokenListFromText, and two flags stop each path from triggering
 * the other. The palette of available tokens is a grouped view created on the UI thread and filled
 * with standard and user-data tokens, and Example renders the text against the selected readings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows.Data;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using GalaSoft.MvvmLight.Threading;
using MvvmDialogs;
using MvvmDialogs.FrameworkDialogs.FolderBrowser;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Environment = System.Environment;
using Directory = System.IO.Directory;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
	public class TokenEditorViewModel: LocalViewModelBase
	{
		public event TextChangedHandler TokenTextChanged;

		/// <summary>
		/// Directory prefix kept apart from the token part; it is joined into TokenText only when
		/// CanEditBasePath is true.
		/// </summary>
		private string basePath;
		private string tokenText;
		/// <summary>
		/// Reentrancy guards: while either flag is true, both sync methods return at once, so
		/// regenerating the text does not re-parse it and parsing does not regenerate it.
		/// </summary>
		private bool updatingFromList;
		private bool updatingFromText;
		private bool canSelectLocalBasePath;

		private GalaSoft.MvvmLight.CommandWpf.RelayCommand addTokenCommand;
		private GalaSoft.MvvmLight.CommandWpf.RelayCommand deleteSelectedTokensCommand;
		private GalaSoft.MvvmLight.CommandWpf.RelayCommand moveSelectedTokensLeftCommand;
		private GalaSoft.MvvmLight.CommandWpf.RelayCommand moveSelectedTokensRightCommand;
		private GalaSoft.MvvmLight.CommandWpf.RelayCommand updateUserEntryTokensCommand;
		private GalaSoft.MvvmLight.CommandWpf.RelayCommand selectLocalBasePathCommand;
		/// <summary>
		/// Stays null until a selection is made; the property getter then falls back to the first
		/// palette item.
		/// </summary>
		private TokenViewModel selectedAvailableToken;

		public TokenEditorViewModel(TokenEditorModes tokenEditorMode)
		{
			// Collections and the language handler are wired while canRaisePropertyChanged is off,
			// and it is turned back on before the model events are subscribed.
			canRaisePropertyChanged = false;
			TokenEditorMode = tokenEditorMode;

			Tokens = new ObservableCollection<TokenViewModel>();
			SelectedTokens = new ObservableCollection<TokenViewModel>();
			SelectedTokens.CollectionChanged += selectedTokens_CollectionChanged;

			LocalizedResources.AddLanguageChangedHandler(languageChanged);
			canRaisePropertyChanged = true;

			mainModel.ExpertModeChanged += mainModel_ExpertModeChanged;
			mainModel.SelectedReadings.CollectionChanged += selectedReadings_CollectionChanged;

			// CheckBeginInvokeOnUI runs the delegate immediately when already on the UI thread and
			// otherwise queues it, so AvailableTokens may still be null right after construction.
			DispatcherHelper.CheckBeginInvokeOnUI(delegate
			{
				AvailableTokens = new ListCollectionView(new ObservableCollection<TokenViewModel>());
				AvailableTokens.GroupDescriptions.Add(new TokenGroupDescription());
				AvailableTokens.IsLiveGrouping = true;

				initiateAvailableStandardTokens();

				// Index 0 is the single-space text token, the first item that
				// initiateAvailableStandardTokens adds.
				SelectedAvailableToken = (TokenViewModel)AvailableTokens.GetItemAt(0);
			});
		}

		public bool IsExpertMode { get { return mainModel.IsExpertMode; } }

		public TokenEditorModes TokenEditorMode { get; }

		/// <summary>
		/// Only these two modes carry a base path in the text; in every other mode BasePath is
		/// neither added to nor stripped from TokenText.
		/// </summary>
		public bool CanEditBasePath { get { return TokenEditorMode == TokenEditorModes.LOCAL_FULL_PATH_WITH_FILE_NAME || TokenEditorMode == TokenEditorModes.REMOTE_FULL_PATH_WITH_FILE_NAME; } }

		public bool CanSelectLocalBasePath
		{
			get { return canSelectLocalBasePath; }
			set { Set(nameof(CanSelectLocalBasePath), ref canSelectLocalBasePath, value); }
		}

		public ListCollectionView AvailableTokens { get; private set; }

		public TokenViewModel SelectedAvailableToken
		{
			get
			{
				return selectedAvailableToken ?? (TokenViewModel)AvailableTokens.GetItemAt(0);
			}
			set
			{
				// Null assignments are ignored, so the selection can't be cleared through this
				// setter.
				if (value == null) return;
				// An instance taken from the palette is stored directly. Any other instance is
				// matched by Title, and the setter calls itself with the palette's own instance,
				// which lets a selection survive items being recreated. If no title matches,
				// nothing changes.
				if (AvailableTokens.Contains(value))
				{
					set(delegate
					{
						selectedAvailableToken = value;
					}, new[] { nameof(SelectedAvailableToken) });
					// The add command's availability depends on this selection, so it is
					// re-queried here.
					AddTokenCommand?.RaiseCanExecuteChanged();
				}
				else
				{
					for (int i = 0; i < AvailableTokens.Count; i++)
					{
						TokenViewModel tokenViewModel = AvailableTokens.GetItemAt(i) as TokenViewModel;
						if (tokenViewModel != null && tokenViewModel.Title == value.Title)
						{
							SelectedAvailableToken = tokenViewModel;
							break;
						}
					}
				}
			}
		}

		public ObservableCollection<TokenViewModel> Tokens { get; }

		public ObservableCollection<TokenViewModel> SelectedTokens { get; }

		/// <summary>
		/// Regenerates the text so that the new prefix appears in TokenText at once.
		/// </summary>
		public string BasePath { get { return basePath; } set { Set(nameof(BasePath), ref basePath, value); generateAndUpdateTokenTextFromList(); } }

		/// <summary>
		/// The parser stores the value itself and receives the old text for comparison, so the
		/// setter does not assign the field here.
		/// </summary>
		public string TokenText { get { return tokenText; } set { updateTokenListFromText(tokenText, value); } }

		/// <summary>
		/// Used to find where the base path ends and to join it to the tokens; it stays '\0' unless
		/// a caller sets it.
		/// </summary>
		public char DirectorySeperatorChar { get; set; }

		/// <summary>
		/// Recomputed on every read; it is notified after changes to the text, the selected
		/// readings or the language.
		/// </summary>
		public string Example { get { return generateExample(); } }

		public GalaSoft.MvvmLight.CommandWpf.RelayCommand AddTokenCommand
		{
			get
			{
				// Each command is created on first access and then reused, with its execute and
				// can-execute methods passed in; the false argument is MVVM Light's
				// keepTargetAlive flag.
				return addTokenCommand ?? (addTokenCommand = new GalaSoft.MvvmLight.CommandWpf.RelayCommand(
					addSelectedToken,
					canAddSelectedToken,
					false));
			}
		}

		public GalaSoft.MvvmLight.CommandWpf.RelayCommand DeleteSelectedTokensCommand
		{
			get { return deleteSelectedTokensCommand ?? (deleteSelectedTokensCommand = new GalaSoft.MvvmLight.CommandWpf.RelayCommand(deleteSelectedTokens, canDeleteSelectedTokens, false)); }
		}

		public GalaSoft.MvvmLight.CommandWpf.RelayCommand MoveSelectedTokensLeftCommand
		{
			get { return moveSelectedTokensLeftCommand ?? (moveSelectedTokensLeftCommand = new GalaSoft.MvvmLight.CommandWpf.RelayCommand(moveSelectedTokensLeft, canMoveSelectedTokensLeft, false)); }
		}

		public GalaSoft.MvvmLight.CommandWpf.RelayCommand MoveSelectedTokensRightCommand { get { return moveSelectedTokensRightCommand ?? (moveSelectedTokensRightCommand = new GalaSoft.MvvmLight.CommandWpf.RelayCommand(moveSelectedTokensRight, canMoveSelectedTokensRight, false)); } }

		public GalaSoft.MvvmLight.CommandWpf.RelayCommand UpdateUserEntryTokensCommand
		{
			get
			{
				// Takes a snapshot of the model's user-data ids and rebuilds the user-field
				// palette entries on the UI thread.
				return updateUserEntryTokensCommand ?? (updateUserEntryTokensCommand = new GalaSoft.MvvmLight.CommandWpf.RelayCommand(delegate
				{
					DispatcherHelper.CheckBeginInvokeOnUI(delegate
					{
						updateAvailableUserEntryTokens(mainModel.UserDataIds.ToArray());
					});
				},
					false));
			}
		}

		public GalaSoft.MvvmLight.CommandWpf.RelayCommand SelectLocalBasePathCommand { get { return selectLocalBasePathCommand ?? (selectLocalBasePathCommand = new GalaSoft.MvvmLight.CommandWpf.RelayCommand(selectLocalBasePath, false)); } }

		/// <summary>
		/// Adds the fixed palette in display order; each AddNewItem is paired with CommitNew to
		/// finish that pending add before the next one begins.
		/// </summary>
		private void initiateAvailableStandardTokens()
		{
			AvailableTokens.AddNewItem(new TextTokenViewModel(" "));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("SerialNumbers", TokenViewGroup.GENERAL, true, "serialNumberS"));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("ReadingNumber", TokenViewGroup.GENERAL, true, "readingNumber"));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("CreationTimeStamp", "0:yyyy-MM-dd", TokenViewGroup.GENERAL, true, "creationDate"));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("CreationTimeStamp", "0:HH\\hmm\\m", TokenViewGroup.GENERAL, true, "creationTime"));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("TimeStamp", "0:yyyy-MM-dd", TokenViewGroup.GENERAL, true, "date"));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("TimeStamp", "0:HH\\hmm\\m", TokenViewGroup.GENERAL, true, "time"));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("EarliestTimeStamp", "0:yyyy-MM-dd", TokenViewGroup.GENERAL, true, "dateEarliest"));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("LatestTimeStamp", "0:yyyy-MM-dd", TokenViewGroup.GENERAL, true, "dateLatest"));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("NumberOfReadings", TokenViewGroup.GENERAL, true, null));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("Logins", TokenViewGroup.GENERAL, true, "login"));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("MaterialNames", TokenViewGroup.GENERAL, true, "materialNameS"));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("PassFailResult", TokenViewGroup.GENERAL, true, null));
			AvailableTokens.CommitNew();
			AvailableTokens.AddNewItem(new TokenViewModel("TestResult", TokenViewGroup.GENERAL, true, null));
			AvailableTokens.CommitNew();
		}

		/// <summary>
		/// Syncs the USER_FIELD palette entries with the given names and leaves the other groups
		/// alone. For example, names [A, B] and existing user entries A and C: C is removed, A is
		/// kept, and a new "UserDataB" entry is added. The selection is captured first and
		/// reapplied at the end, matched by Title if its instance is gone.
		/// </summary>
		private void updateAvailableUserEntryTokens(string[] userEntryNames)
		{
			TokenViewModel selected = SelectedAvailableToken;

			List<TokenViewModel> toKeep = new List<TokenViewModel>();
			List<TokenViewModel> toRemove = new List<TokenViewModel>();
			for (int i = 0; i < AvailableTokens.Count; i++)
			{
				TokenViewModel tokenViewModel = (TokenViewModel)AvailableTokens.GetItemAt(i);
				if (tokenViewModel.Group == TokenViewGroup.USER_FIELD)
				{
					if (!userEntryNames.Contains(tokenViewModel.FixedTitle))
					{
						toRemove.Add(tokenViewModel);
					}
					else
					{
						toKeep.Add(tokenViewModel);
					}
				}
			}
			foreach (string userEntryName in userEntryNames)
			{
				string userEntryToken = "UserData" + userEntryName;
				// A kept entry counts as present only if its Token equals the prefixed name,
				// otherwise a new entry is created.
				if (toKeep.FirstOrDefault(tokenViewModel => tokenViewModel?.Token?.Equals(userEntryToken) == true) == null)
				{
					// UserData tokenViewModel isn't in list
					TokenViewModel tokenViewModel = new TokenViewModel(userEntryToken, TokenViewGroup.USER_FIELD, false, null)
					{
						FixedTitle = userEntryName
					};
					AvailableTokens.AddNewItem(tokenViewModel);
					AvailableTokens.CommitNew();
				}
			}
			// Removal waits until the index-based scan and the additions are done, so the loop
			// over AvailableTokens is not shifted.
			foreach (TokenViewModel toRemoveItem in toRemove)
			{
				AvailableTokens.Remove(toRemoveItem);
			}

			SelectedAvailableToken = selected;
		}

		/// <summary>
		/// Subscribing to the new token means that later edits to it regenerate TokenText.
		/// </summary>
		private void addTokenToList(string tokenString)
		{
			TokenViewModel tokenViewModel = TokenViewModel.FromToken(tokenString);
			addTokenPropertyChangedHandler(tokenViewModel);
			Tokens.Add(tokenViewModel);
		}

		private void removeTokenFromList(TokenViewModel tokenToRemove)
		{
			if (Tokens.Remove(tokenToRemove))
			{
				removeTokenPropertyChangedHandler(tokenToRemove);
			}
		}

		private void addTokenPropertyChangedHandler(TokenViewModel tokenViewModel)
		{
			tokenViewModel.PropertyChanged += tokenViewModel_PropertyChanged;
		}

		private void removeTokenPropertyChangedHandler(TokenViewModel tokenViewModel)
		{
			try
			{
				tokenViewModel.PropertyChanged -= tokenViewModel_PropertyChanged;
			}
			catch { }
		}

		private void addSelectedToken()
		{
			if (SelectedAvailableToken == null) return;
			// Appends the selected palette token at the end of the list, then regenerates the
			// text.
			addTokenToList(SelectedAvailableToken?.FullToken);
			generateAndUpdateTokenTextFromList();
		}

		private void deleteSelectedTokens()
		{
			// Iterates over a copy, so the loop is unaffected if SelectedTokens changes while
			// tokens are removed.
			foreach (TokenViewModel tokenViewModel in SelectedTokens.ToArray())
			{
				removeTokenFromList(tokenViewModel);
			}
			generateAndUpdateTokenTextFromList();
		}

		/// <summary>
		/// Moves every selected token one slot left as a block. If any of them is already first (or
		/// is not in Tokens, giving -1), the whole move is skipped.
		/// </summary>
		private void moveSelectedTokensLeft()
		{
			if (SelectedTokens.None()) return;
			int firstIndex = Tokens.IndexOf(SelectedTokens.First());
			foreach (TokenViewModel tokenViewModel in SelectedTokens)
			{
				firstIndex = Math.Min(firstIndex, Tokens.IndexOf(tokenViewModel));
			}
			if (firstIndex <= 0)
			{
				return;
			}

			List<int> selectedIndices = new List<int>();
			foreach (TokenViewModel tokenViewModel in SelectedTokens)
			{
				selectedIndices.Add(Tokens.IndexOf(tokenViewModel));
			}
			// Processed in ascending order so each token moves into a slot its neighbour has just
			// left. With tokens selected at 2 and 3, index 2 moves to 1 and then 3 moves to 2,
			// which gives s2, s3, a1.
			selectedIndices = selectedIndices.OrderBy(i => i).ToList();
			foreach (int selectedIndex in selectedIndices)
			{
				Tokens.Move(selectedIndex, selectedIndex - 1);
			}
			generateAndUpdateTokenTextFromList();
			MoveSelectedTokensLeftCommand.RaiseCanExecuteChanged();
		}

		private void moveSelectedTokensRight()
		{
			// Mirrors the left move for the last slot.
			if (SelectedTokens.None()) return;
			int lastIndex = Tokens.IndexOf(SelectedTokens.First());
			foreach (TokenViewModel tokenViewModel in SelectedTokens)
			{
				lastIndex = Math.Max(lastIndex, Tokens.IndexOf(tokenViewModel));
			}
			if (lastIndex >= Tokens.Count - 1)
			{
				return;
			}

			List<int> selectedIndices = new List<int>();
			foreach (TokenViewModel tokenViewModel in SelectedTokens)
			{
				selectedIndices.Add(Tokens.IndexOf(tokenViewModel));
			}
			// Processed in descending order: with tokens selected at 1 and 2, index 2 moves to 3
			// first and then 1 moves to 2.
			selectedIndices = selectedIndices.OrderByDescending(i => i).ToList();
			foreach (int selectedIndex in selectedIndices)
			{
				Tokens.Move(selectedIndex, selectedIndex + 1);
			}
			generateAndUpdateTokenTextFromList();
			MoveSelectedTokensRightCommand.RaiseCanExecuteChanged();
		}

		private bool canAddSelectedToken()
		{
			return SelectedAvailableToken != null;
		}

		private bool canDeleteSelectedTokens()
		{
			return SelectedTokens != null && SelectedTokens.Any();
		}

		/// <summary>
		/// Disabled if any selected token is at index 0 or missing from Tokens; with no selection
		/// it returns true, and the move then returns without effect.
		/// </summary>
		private bool canMoveSelectedTokensLeft()
		{
			foreach (TokenViewModel tokenViewModel in SelectedTokens)
			{
				if (Tokens.IndexOf(tokenViewModel) <= 0)
				{
					return false;
				}
			}
			return true;
		}

		private bool canMoveSelectedTokensRight()
		{
			int maxIndex = Tokens.Count - 1;
			foreach (TokenViewModel tokenViewModel in SelectedTokens)
			{
				if (Tokens.IndexOf(tokenViewModel) >= maxIndex)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Builds the text by joining each token's FullToken in list order and, in the base-path
		/// modes, prefixing basePath. Only when the result differs is the field set,
		/// TokenTextChanged raised with the old and new text, and Example refreshed.
		/// </summary>
		private void generateAndUpdateTokenTextFromList()
		{
			if (updatingFromText || updatingFromList)
			{
				return;
			}
			updatingFromList = true;

			// tokenText starts null, so until text has been set it differs from any generated text.
			string tokenTextBefore = TokenText;
			string tokenTextNow = string.Join(string.Empty, Tokens.Select(tokenViewModel => tokenViewModel.FullToken));
			if (CanEditBasePath)
			{
				tokenTextNow = addBasePath(basePath, tokenTextNow);
			}

			if (!string.Equals(tokenTextBefore, tokenTextNow))
			{
				set(delegate
				{
					tokenText = tokenTextNow;
				}, new[] { nameof(TokenText) });
				TokenTextChanged?.Invoke(this, new TextChangedEventArgs(tokenTextBefore, tokenTextNow));
				RaisePropertyChanged(nameof(Example));
			}

			updatingFromList = false;
		}

		/// <summary>
		/// Stores the new text and then, in the base-path modes, strips the directory prefix from
		/// both the old and the new text. basePath is taken from the new text, or set to empty when
		/// that text is null. Both texts are then split into token strings, and their differences
		/// decide how much of the list is rebuilt.
		/// </summary>
		private void updateTokenListFromText(string tokenTextBefore, string tokenTextNow)
		{
			if (updatingFromText || updatingFromList)
			{
				return;
			}
			updatingFromText = true;

			Set(nameof(TokenText), ref tokenText, tokenTextNow);
			RaisePropertyChanged(nameof(Example));
			if (CanEditBasePath)
			{
				if (tokenTextBefore != null)
				{
					tokenTextBefore = removeBasePath(tokenTextBefore, out string _);
				}
				if (tokenTextNow != null)
				{
					tokenTextNow = removeBasePath(tokenTextNow, out basePath);
				}
				else
				{
					basePath = string.Empty;
				}
				RaisePropertyChanged(nameof(BasePath));
			}
			// The pattern matches either a {...} placeholder or a run of characters without
			// braces. "a{b}c" gives "a", "{b}", "c", and an unmatched brace is skipped, so "a{b"
			// gives "a" and "b".
			string[] tokenStringsBefore = tokenTextBefore?
				.FindAll(@"(\{[^\{\}]*\})|[^\{\}]+")
				.Select(match => match.Value)
				.ToArray() ?? new string[0];
			string[] tokenStringsNow = tokenTextNow?
				.FindAll(@"(\{[^\{\}]*\})|[^\{\}]+")
				.Select(match => match.Value)
				.ToArray() ?? new string[0];

			// Except yields the distinct strings found on only one side. Before [a, b, c] and now
			// [a, x, c] gives [b] here and [x] on the next line.
			string[] changedTokenStringsBefore = tokenStringsBefore?.Except(tokenStringsNow).ToArray() ?? new string[0];
			string[] changedTokenStringsAfter = tokenStringsNow?.Except(tokenStringsBefore).ToArray() ?? new string[0];

			if (!changedTokenStringsBefore.Any() &&
				!changedTokenStringsAfter.Any() &&
				tokenStringsBefore.Length == tokenStringsNow.Length)
			{
				// If the tokens didn't change, there's nothing to do at all
				updatingFromText = false;
				return;
			}
			else if (
				changedTokenStringsBefore.Any() &&
				changedTokenStringsBefore.Skip(1).None() &&
				changedTokenStringsAfter.Any() &&
				changedTokenStringsAfter.Skip(1).None())
			{
				// We can simply "update" the one that changed
				TokenViewModel vmToModify = Tokens.FirstOrDefault(tokenViewModel => tokenViewModel.FullToken.Equals(changedTokenStringsBefore.First()));
				// Exactly one distinct string left and one arrived, so the first list entry whose
				// FullToken equals the old string is swapped in place for one parsed from the new
				// string. The change subscription moves with it, and the other view models are
				// kept.
				TokenViewModel vmModified = TokenViewModel.FromToken(changedTokenStringsAfter.First());
				if (vmToModify == null || vmModified == null)
				{
					// If the one that's changed can't be found, rebuild all token viewmodels from the new text
					rebuildTokenCollection(tokenStringsNow);
				}
				else
				{
					removeTokenPropertyChangedHandler(vmToModify);
					addTokenPropertyChangedHandler(vmModified);
					Tokens[Tokens.IndexOf(vmToModify)] = vmModified;
				}
			}
			else
			{
				// In any other case, also remove all token viewmodels and rebuild from the new text
				rebuildTokenCollection(tokenStringsNow);
			}

			updatingFromText = false;
		}

		/// <summary>
		/// Everything up to and including the last separator before the first '{' goes to basePath,
		/// and the rest is returned. With '\', "C:\out\{date}.txt" gives basePath "C:\out\" and
		/// "{date}.txt". When no separator comes before '{', basePath is empty and the text is
		/// returned whole.
		/// </summary>
		private string removeBasePath(string tokenText, out string basePath)
		{
			int indexOfFirstToken = tokenText.IndexOf("{");
			string totalPath;
			if (indexOfFirstToken >= 0)
			{
				totalPath = tokenText.Remove(indexOfFirstToken);
			}
			else
			{
				totalPath = tokenText;
			}
			int indexOfLastSlash = totalPath.LastIndexOf(DirectorySeperatorChar);
			if (totalPath.Length > indexOfLastSlash + 1)
			{
				basePath = totalPath.Remove(indexOfLastSlash + 1);
			}
			else
			{
				basePath = totalPath;
			}
			if (tokenText.Length > indexOfLastSlash + 1)
			{
				return tokenText.Substring(indexOfLastSlash + 1);
			}
			return string.Empty;
		}

		/// <summary>
		/// Joins the two parts with exactly one separator: "C:\out" with "\{date}" and "C:\out\"
		/// with "{date}" both give "C:\out\{date}". If either side is blank, the other side is
		/// returned unchanged.
		/// </summary>
		private string addBasePath(string basePath, string tokenText)
		{
			if (string.IsNullOrWhiteSpace(basePath)) return tokenText;
			if (string.IsNullOrWhiteSpace(tokenText)) return basePath;
			if (!basePath.Last().Equals(DirectorySeperatorChar))
			{
				basePath = basePath + DirectorySeperatorChar;
			}
			if (tokenText.First().Equals(DirectorySeperatorChar))
			{
				tokenText = tokenText.Substring(1);
			}
			return basePath + tokenText;
		}

		/// <summary>
		/// Unsubscribes every current token before clearing, then recreates and subscribes one view
		/// model per token string, keeping their order.
		/// </summary>
		private void rebuildTokenCollection(string[] tokenStrings)
		{
			foreach (TokenViewModel tokenViewModel in Tokens)
			{
				removeTokenPropertyChangedHandler(tokenViewModel);
			}
			Tokens.Clear();
			foreach (string tokenString in tokenStrings)
			{
				addTokenToList(tokenString);
			}
		}

		/// <summary>
		/// The folder browser opens at BasePath if that directory exists; otherwise it opens at the
		/// Personal folder, and any exception from the check counts as missing. Only a true dialog
		/// result writes BasePath, which also regenerates the text.
		/// </summary>
		protected void selectLocalBasePath()
		{
			string selectedPath = null;
			try
			{
				if (!string.IsNullOrEmpty(BasePath) && Directory.Exists(BasePath))
				{
					selectedPath = BasePath;
				}
			}
			catch
			{
				// ignored
			}

			if (selectedPath == null)
			{
				selectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}

			FolderBrowserDialogSettings settings = new FolderBrowserDialogSettings
			{
				Description = LocalizedResources.GetStringResource("selectBasePath"),
				SelectedPath = selectedPath,
				ShowNewFolderButton = true
			};

			if (App.GetServiceInstance<IDialogService>().ShowFolderBrowserDialog(this, settings) == true)
			{
				BasePath = settings.SelectedPath;
			}
		}

		/// <summary>
		/// Renders TokenText for all selected readings in the current culture, joined with ", ", or
		/// returns a localized hint when none is selected.
		/// </summary>
		private string generateExample()
		{
			if (mainModel?.SelectedReadings?.Any() == true)
			{
				return mainModel.SelectedReadingsAsArray.GetDescriptionForOneOrMany(TokenText, LocalizationHelper.CurrentCultureInfo, true, ", ");
			}
			else
			{
				return LocalizedResources.GetStringResource("selectReadingForExample");
			}
		}

		/// <summary>
		/// The selection decides whether move and delete can run, so their CanExecute is
		/// re-queried.
		/// </summary>
		private void selectedTokens_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			MoveSelectedTokensLeftCommand?.RaiseCanExecuteChanged();
			MoveSelectedTokensRightCommand?.RaiseCanExecuteChanged();
			DeleteSelectedTokensCommand?.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// While a text is being parsed, the updatingFromText guard makes this call do nothing.
		/// </summary>
		private void tokenViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			generateAndUpdateTokenTextFromList();
		}

		private void mainModel_ExpertModeChanged(object sender, EventArgs e)
		{
			RaisePropertyChanged(nameof(IsExpertMode));
		}

		private void selectedReadings_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			RaisePropertyChanged(nameof(Example));
		}

		private void languageChanged(object sender, LanguageChangedEventArgs e)
		{
			// Refreshing the palette view re-reads its items and groups after the language
			// changes.
			AvailableTokens.Refresh();
			RaisePropertyChanged(nameof(Example));
		}
	}
}
