/*
 * Tracks @-mentions while a user types a comment. Each text change goes through
 * UpdateCommentValue, which finds the @ that opens a search and takes the term between it and the
 * cursor. It then fills the attached result view from remembered users or from the configured
 * search service. Picking a user in the view asks the service to render the mention into the text,
 * records a UserMention and raises MentionAdded. Stored mention ranges shift as text is inserted
 * or deleted, and mentions overlapping a deleted selection are dropped with MentionDeleted.
 */
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Extensions.Collections;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Core.Services.Search;

namespace Eltaria.Mobile.Core.Controls.MentionBox
{
	public class MentionBox
	{
		#region Variables

		/// <summary>
		/// Terms shorter than this are only matched against remembered users, never sent to the
		/// search service.
		/// </summary>
		private const int MinTermLengthForSearch = 3;

		//Max search result
		public const int MaxResultNumberForSearch = 50;

		private static readonly object Instancelock = new object();

		private static MentionBox _instance;

		private CancellationTokenSource _cancellationTokenSource;
		
		/// <summary>
		/// Position in _comment of the @ that opened the current search, or -1 while no mention is
		/// being typed.
		/// </summary>
		private int _atCharacterIndex = -1;

		/// <summary>
		/// The previous text; comparing its length with the new text gives how far stored mention
		/// ranges must shift.
		/// </summary>
		private string _comment;

		private string _currentSearchTerm;

		/// <summary>
		/// Users found by earlier searches, deduplicated with the comparer supplied by the search
		/// service.
		/// </summary>
		private HashSet<MentionBoxUser> _memoryUsers;

		private IMentionBoxResultView _resultView;

		private IMentionBoxSearchService _searchService;

		/// <summary>
		/// The selection reported by SelectionChanged. Both fields return to -1 after each deletion
		/// check, so a selection only applies to the next edit.
		/// </summary>
		private int _selectionEnd;

		private int _selectionStart;

		#endregion

		#region Contructor

		public MentionBox()
		{
			_currentSearchTerm = string.Empty;

			UserMentions = new List<UserMention>();
		}

		#endregion

		#region Static

		public static MentionBox Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (Instancelock)
					{
						if (_instance == null)
						{
							_instance = new MentionBox();
						}
					}
				}

				return _instance;
			}
		}

		#endregion

		#region Properties

		public bool IsResultViewVisible
		{
			get { return _resultView != null && _resultView.IsVisible; }
		}

		public bool IsResultViewInit
		{
			get { return _resultView != null; }
		}

		public IList<UserMention> UserMentions { get; set; }

		#endregion

		#region Events

		public event EventHandler<CommentModifiedEventArgs> MentionAdded;

		public event EventHandler<CommentModifiedEventArgs> MentionDeleted;

		#endregion

		#region Methods

		public void SetResultView(IMentionBoxResultView resultView)
		{
			_resultView = resultView;
			_resultView.UserSelected += OnUserSelected;
		}

		public void SetSearchService(IMentionBoxSearchService searchService)
		{
			_searchService = searchService;
			// Replaces any remembered users with an empty set that uses the service's equality
			// rule.
			_memoryUsers = new HashSet<MentionBoxUser>(_searchService.GetMentionUserEqualityComparer());
		}

		public async Task UpdateCommentValue(string comment, int cursorPosition, int count = MaxResultNumberForSearch)
		{
			if (_searchService != null)
			{
				_memoryUsers = await _searchService?.LoadMentionMemoryCache(_memoryUsers);
			}

			// If mentions were deleted, CheckForDeletedMentions has already shifted the ranges and
			// stored the new text. In that case the length difference passed here is zero and
			// nothing shifts twice.
			if (_comment.IsNotNullOrWhiteSpace())
			{
				CheckForDeletedMentions(comment, cursorPosition);

				UpdateMentionsIndexes(comment.Length - _comment.Length, cursorPosition);
			}

			// Text removed before the @ moves it left. For example, "hi @jo" has its @ at 3;
			// deleting the "h" gives "i @jo", so the @ moves to 2.
			if (_atCharacterIndex > 0 && comment.Length < _comment.Length && cursorPosition < _atCharacterIndex)
			{
				var difference = _comment.Length - comment.Length;
				_atCharacterIndex -= difference;
			}

			_comment = comment;

			var breakingSearchCharIndex = 0;
			var checkEnoughChars = false;
			if (_atCharacterIndex + 1 <= _comment.Length)
			{
				try
				{
					// Takes the text from after the @ up to and including the character just
					// typed, and counts its breaking characters. If the @ index is -1, the count
					// starts at the start of the text. If the range is out of bounds, the @ is
					// forgotten and the check counts as failed.
					var testSubstring =
						_comment.Substring(_atCharacterIndex + 1, cursorPosition - 1 - _atCharacterIndex);
					checkEnoughChars = true;
					foreach (var c in testSubstring)
					{
						if (c.IsBreakingSearchChar())
						{
							breakingSearchCharIndex += 1;
						}
					}
				}
				catch (Exception e)
				{
					checkEnoughChars = false;
					_atCharacterIndex = -1;
					AppLogger.Instance.TrackException(e);
				}
			}
			else
			{
				checkEnoughChars = false;
			}

			if (cursorPosition >= 1)
			{
				if (cursorPosition > 1)
				{
					if (_comment[cursorPosition - 1].IsBreakingSearchChar())
					{
						// One breaking character is allowed inside a term, so a term can hold two
						// words. Typing a second one ends the search: "@Ann Lee " closes the view
						// once the last space is typed. The cursor > 1 and cursor == 1 branches
						// run the same steps.
						if (breakingSearchCharIndex == 2 || !checkEnoughChars)
						{
							Close();
							_atCharacterIndex = -1;
							return;
						}
					}

					//begin to search only via mention caract...
					if (_atCharacterIndex < 0 && _comment[cursorPosition - 1].IsAtCharacter())
					{
						_atCharacterIndex = cursorPosition - 1;
					}
				}
				else
				{
					if (_comment[cursorPosition - 1].IsBreakingSearchChar())
					{
						if (breakingSearchCharIndex == 2 || !checkEnoughChars)
						{
							Close();
							_atCharacterIndex = -1;
							return;
						}
					}

					//begin to search only via mention caract...
					if (_atCharacterIndex < 0 && _comment[cursorPosition - 1].IsAtCharacter())
					{
						_atCharacterIndex = cursorPosition - 1;
					}
				}
			}
			else
			{
				_atCharacterIndex = -1;
			}

			//If after @ and not just empty.
			if (cursorPosition > 1 && _atCharacterIndex >= 0 && _atCharacterIndex + 1 < cursorPosition)
			{
				var modifiedTerm = _comment.Substring(_atCharacterIndex + 1, cursorPosition - 1 - _atCharacterIndex);
				await UpdateCurrentSearchTerm(modifiedTerm, count);
			}
			else
			{
				_currentSearchTerm = string.Empty;

				if (_atCharacterIndex >= 0 && _memoryUsers?.Safe().Any() == true)
				{
					_resultView?.Update(_memoryUsers);
				}
				else
				{
					Close();
				}
			}
		}

		/// <summary>
		/// Returns true only when a visible result view was closed, meaning the back press was
		/// consumed. State is reset either way.
		/// </summary>
		public bool OnBackPressed()
		{
			Reset();

			if (_resultView != null && _resultView.IsVisible)
			{
				Close();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Clears the text state, remembered users and mentions, but keeps the result view
		/// attached. Cleanup also detaches the view, so SetResultView is needed again afterwards.
		/// </summary>
		public void Reset()
		{
			_currentSearchTerm = string.Empty;
			_comment = string.Empty;
			_selectionStart = -1;
			_selectionEnd = -1;
			_atCharacterIndex = -1;

			_resultView?.Update(new List<MentionBoxUser>());

			_memoryUsers?.Clear();
			_searchService?.UpdateMentionMemoryCache(_memoryUsers);
			UserMentions?.Clear();
		}

		public void Cleanup()
		{
			_currentSearchTerm = string.Empty;
			_comment = string.Empty;
			_selectionStart = -1;
			_selectionEnd = -1;
			_atCharacterIndex = -1;

			if (_resultView != null)
			{
				_resultView.Update(new List<MentionBoxUser>());
				_resultView.UserSelected -= OnUserSelected;
			}

			_resultView = null;

			_memoryUsers?.Clear();
			_searchService?.UpdateMentionMemoryCache(_memoryUsers);
			UserMentions?.Clear();
		}

		public void SelectionChanged(int selectionStart, int selectionEnd)
		{
			_selectionStart = selectionStart;
			_selectionEnd = selectionEnd;
		}

		/// <summary>
		/// Renders the mention before Close, because Close empties _currentSearchTerm, which both
		/// the rendering and the index shift need. Ranges are shifted before the new mention is
		/// added, so the new mention keeps the @ index as its start.
		/// </summary>
		public void OnUserSelected(object sender, MentionBoxUser user)
		{
			if (_atCharacterIndex < 0)
			{
				Close();
				return;
			}

			//Rendre le texte
			_comment = _searchService.RenderMentionComment(_comment, _atCharacterIndex, _currentSearchTerm, user);

			//Mettre à jour les index des mentions après le changement de texte.
			UpdateMentionsIndexes(user.UserFullname.Length - _currentSearchTerm.Length, _atCharacterIndex);

			//Enregistrer le mention d'utilisateur
			var userMention = _searchService.CreateUserMention(_atCharacterIndex, user);
			UserMentions.Add(userMention);

			_atCharacterIndex = -1;

			//Fermer le resultview.
			Close();

			MentionAdded?.Invoke(this, new CommentModifiedEventArgs { NewFormattedComment = _comment });

			_selectionEnd = -1;
			_selectionStart = -1;
		}

		private void CheckForDeletedMentions(string comment, int cursorPosition)
		{
			//All mentions containing the selection or containing delected text according to new input
			var mentionsIndexToRemove = UserMentions.Where(MentionShouldBeDeleted).ToList();

			if (mentionsIndexToRemove.Any())
			{
				//Remove all mentions sequentially
				foreach (var mention in mentionsIndexToRemove)
				{
					UserMentions.Remove(mention);
				}

				//Update the indexes of mentions based on given selection
				UpdateMentionsIndexes(-(_selectionEnd - _selectionStart), _selectionStart);

				//Updating the @-cursor index if needed
				if (_atCharacterIndex > 0 && comment.Length < _comment.Length && cursorPosition < _atCharacterIndex)
				{
					var difference = _comment.Length - comment.Length;
					_atCharacterIndex -= difference;
				}

				_comment = comment;

				MentionDeleted?.Invoke(this, new CommentModifiedEventArgs { NewFormattedComment = _comment });
			}

			_selectionEnd = -1;
			_selectionStart = -1;
		}

		private bool MentionShouldBeDeleted(UserMention mention)
		{
			return SelectionIsInsideMention(mention) || MentionIsInsideSelection(mention);
		}

		private bool MentionIsInsideSelection(UserMention mention)
		{
			return _selectionStart != _selectionEnd
			       && (_selectionStart <= mention.StartIndex
			           && _selectionEnd >= mention.EndIndex
			           || _selectionStart <= mention.StartIndex
			           && _selectionEnd >= mention.StartIndex
			           && _selectionEnd <= mention.EndIndex
			           || _selectionStart >= mention.StartIndex
			           && _selectionStart <= mention.EndIndex
			           && _selectionEnd >= mention.EndIndex);
		}

		private bool SelectionIsInsideMention(UserMention mention)
		{
			return _selectionStart != _selectionEnd && _selectionStart >= mention.StartIndex
			                                        && _selectionEnd <= mention.EndIndex;
		}

		/// <summary>
		/// Throws if SetSearchService was never called. When the memory filter finds no match, the
		/// view keeps its previous results.
		/// </summary>
		private async Task UpdateCurrentSearchTerm(string term, int count = MaxResultNumberForSearch)
		{
			if (_searchService == null)
			{
				throw new ArgumentNullException("Le service de recherche n'est pas configuré");
			}

			_currentSearchTerm = term;

			if (_currentSearchTerm.Length >= MinTermLengthForSearch)
			{
				await HandleSearchTerm(term, count);
			}
			else if (_memoryUsers?.Safe().Any() == true)
			{
				UpdateViewFromMemory(term);
			}
			else
			{
				Close();
			}
		}

		private void UpdateViewFromMemory(string term)
		{
			var correspondingUsers = GetUsersFromMemory(term);
			UpdateResultView(correspondingUsers);
		}

		private void UpdateResultView(IEnumerable<MentionBoxUser> correspondingUsers)
		{
			if (correspondingUsers.Safe().Any())
			{
				_resultView?.Update(correspondingUsers.ToList());
			}
		}

		private IEnumerable<MentionBoxUser> GetUsersFromMemory(string term)
		{
			return _memoryUsers.Where(u => u.UserFullname.ContainsIgnoreCaseAndAccent(term));
		}

		/// <summary>
		/// Remembered users are checked first, matching anywhere in the name and ignoring case and
		/// accents. A remote search only runs when none match.
		/// </summary>
		private async Task HandleSearchTerm(string term, int count)
		{
			if (_memoryUsers?.Safe().Any() == true)
			{
				var correspondingUsers = _memoryUsers.Where(u => u.UserFullname.ContainsIgnoreCaseAndAccent(term));
				if (correspondingUsers.Safe().Any())
				{
					_resultView?.Update(correspondingUsers.ToList());
				}
				else
				{
					await SearchTerm(count);
				}
			}
			else
			{
				await SearchTerm(count);
			}
		}

		/// <summary>
		/// Shifts every mention whose EndIndex is at or after cursorPosition. For example,
		/// inserting one character at index 5 reports cursor 6; a mention at 10–15 satisfies 5 &lt;
		/// 15 and becomes 11–16.
		/// </summary>
		private void UpdateMentionsIndexes(int length, int cursorPosition)
		{
			foreach (var userMention in UserMentions)
			{
				if (cursorPosition - 1 < userMention.EndIndex)
				{
					userMention.StartIndex = userMention.StartIndex + length;
					userMention.EndIndex = userMention.EndIndex + length;
				}
			}
		}

		private async Task SearchTerm(int count = MaxResultNumberForSearch)
		{
			// Cancels the previous search before starting a new one. If that earlier search ends
			// with OperationCanceledException, it finishes silently.
			_cancellationTokenSource?.Cancel();
			_cancellationTokenSource = new CancellationTokenSource();

			try
			{
				var users = await _searchService.SearchUsers(_cancellationTokenSource.Token, _currentSearchTerm, count);
				_cancellationTokenSource = null;

				if (users.Safe().Any())
				{
					foreach (var user in users)
					{
						// New results are added to memory and saved through the service, so
						// shorter terms typed later can be answered locally.
						_memoryUsers.Add(user);
					}

					await _searchService.UpdateMentionMemoryCache(_memoryUsers);
				}

				_resultView.Update(users);
			}
			catch (OperationCanceledException)
			{
			}
			catch (Exception e)
			{
				AppLogger.Instance.TrackException(e);
			}
		}

		private void Close()
		{
			_currentSearchTerm = string.Empty;

			if (_resultView != null)
			{
				_resultView.Update(new List<MentionBoxUser>());
				_resultView.Close();
			}
		}

		/// <summary>
		/// Rebuilds mentions for an existing comment by searching each full name through the shared
		/// SearchService, one request at a time. A mention is kept only when a result with the same
		/// Id comes back. The previous list is replaced, not merged.
		/// </summary>
		public async Task SetInitialUserMentions(List<MentionInfos> infos)
		{
			var mentions = new List<UserMention>();

			foreach (var mention in infos)
			{
				var search = await SearchService.Instance.SearchUsers(CancellationToken.None, mention.UserFullname, MaxResultNumberForSearch);
				var founded = search.FirstOrDefault(u => u.Id == mention.UserId);

				if (founded != null)
				{
					mentions.Add(SearchService.Instance.CreateUserMention(mention.StartIndex, founded));
				}
			}

			UserMentions = mentions;
		}

		#endregion
	}
}
