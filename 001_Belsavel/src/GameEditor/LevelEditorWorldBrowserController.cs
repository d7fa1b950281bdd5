/*
 * Level-editor panel that lists existing worlds in a CollectionView and offers a form for adding
 * the next world. While the panel is enabled, it disables the EditorBoardController. Start loads
 * the sorted world ids, fills the form with defaults, and registers this object as the view's data
 * provider and element callback subscriber. Adding a world sends a SaveWorldMessage through
 * StormAPI with this object as observer and shows a processing dialog. On success the ids are
 * reloaded, the form moves to the next world id and the list is redrawn; on either outcome the
 * dialog is dismissed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Game;
using Belsavel.Puzzle;
using Belsavel.UI;

namespace Belsavel.GameEditor {
	public class LevelEditorWorldBrowserController : MonoBehaviour, IAPIRequestObserver, ICollectionElementDataProvider<int>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider {

		[SerializeField] UnityEngine.UI.Text _worldText;
		[SerializeField] UnityEngine.UI.InputField _widthInputField;
		[SerializeField] UnityEngine.UI.InputField _heightInputField;
		[SerializeField] UnityEngine.UI.InputField _xPositionInputField;
		[SerializeField] UnityEngine.UI.InputField _yPositionInputField;
		[SerializeField] UnityEngine.UI.InputField _worldNameInputField;		
		[SerializeField] UnityEngine.UI.InputField _iconInputField;	
		[SerializeField] UnityEngine.UI.InputField _numberLevelsInputField;	
		[SerializeField] UnityEngine.UI.Button _addButton;
			
		[SerializeField] UnityEngine.UI.GridLayoutGroup _layout;
		[SerializeField] Belsavel.UI.CollectionView _collectionView;
		
		/// <summary>
		/// Sorted world ids; cell i of the collection view shows _worldIds[i].
		/// </summary>
		private List<int> _worldIds = new List<int>();
		/// <summary>
		/// The id the next added world gets, set by RefreshWorldInputField.
		/// </summary>
		private int _newWorldId;

		private void OnEnable () {
			EditorBoardController.Instance.disabled = true;
			// Unity calls OnEnable before Start, so the first enable finds no data provider and
			// skips the reload. Later re-enables do reload the list.
			if (_collectionView != null && _collectionView.DataProvider != null) {
				_collectionView.ReloadData();
			}
		}

		private void OnDisable () {
			EditorBoardController.Instance.disabled = false;
		}

		void Start () {
			_worldIds = Belsavel.Core.GameContextModel<Belsavel.Game.WorldsMessage, Belsavel.Game.Worlds>.Instance.SortedWorldIds();

			RefreshWorldInputField ();

			if (_collectionView != null) {
				_collectionView.ElementCallbackSubscriber = this;
				_collectionView.DataProvider = this;
				_collectionView.ReloadData();
			}
		}

		public void OnCloseButtonTapped() {
			this.gameObject.SetActive(false);
		}

		public void RefreshWorldInputField() {
			// The new world id is one past the world holding the highest level id. If level 120 is
			// the highest and sits in world 2, the form offers world 3 with the icon
			// "world_3_icon.png".
			_newWorldId = Belsavel.Core.GameContextModel<Belsavel.Game.WorldsMessage, Belsavel.Game.Worlds> .Instance.WorldIdForLevelId(Belsavel.Core.GameContextModel<Belsavel.Game.WorldsMessage, Belsavel.Game.Worlds>.Instance.HighestLevelIdInWorlds(false)) + 1 ;
			if (_worldText != null) {
				_worldText.text = string.Format("World {0}", _newWorldId);
			}
			if (_heightInputField != null) {
				_heightInputField.text = "15.8";
			}
			if (_widthInputField != null) {
				_widthInputField.text = "50";
			}
			if (_xPositionInputField != null)  {
				_xPositionInputField.text = "-2.5";
			}
			if (_yPositionInputField != null) {
				_yPositionInputField.text = "-7.9";
			}
			if (_worldNameInputField != null) {
				_worldNameInputField.text = string.Empty;
			}
			if (_iconInputField != null) {
				_iconInputField.text = string.Format("world_{0}_icon.png", _newWorldId);
			}
			if (_numberLevelsInputField != null) {
				_numberLevelsInputField.text = "60";
			}
		}

		/// <summary>
		/// New level ids continue from the highest existing one: with a highest id of 120 and three
		/// levels, this returns 121, 122 and 123.
		/// </summary>
		private List<int> ListOfNewLevels(int levelsCount) {
			List<int> newLevels = new List<int>();

			int firstLevelNumber = Belsavel.Core.GameContextModel<Belsavel.Game.WorldsMessage, Belsavel.Game.Worlds> .Instance.HighestLevelIdInWorlds(false) + 1;
			for (int i = 0; i < levelsCount; i++) {
				newLevels.Add(firstLevelNumber + i);
			}
			return newLevels;
		}

		public void OnAddWorldTapped() {
			var msg = new SaveWorldMessage();
			msg.id = _newWorldId;
			// Invariant culture makes "15.8" parse the same under any device locale. Text that is
			// not a number throws FormatException before the request is sent.
			msg.height = Convert.ToSingle(_heightInputField.text, CultureInfo.InvariantCulture);
			msg.width = Convert.ToSingle(_widthInputField.text, CultureInfo.InvariantCulture);
			msg.positionX = Convert.ToSingle(_xPositionInputField.text, CultureInfo.InvariantCulture);
			msg.positionY = Convert.ToSingle(_yPositionInputField.text, CultureInfo.InvariantCulture);
			msg.worldName = _worldNameInputField.text;
			msg.minimapIcon = _iconInputField.text;

			// This is parsed with the current culture, unlike the float fields.
			int numberLevels = Convert.ToInt32(_numberLevelsInputField.text);
			msg.levels = ListOfNewLevels(numberLevels);

			Belsavel.Core.API.StormAPI.Instance.PerformRequest<SaveWorldMessage>(msg, this);
			ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"), ViewPresentation.Immediate);
		}

		// ----- collection view delegate / data provider methods -----
		public int GetElementsCount() {
			return _worldIds.Count;
		}
		
		public string GetElementName(int index) {
			return "LevelEditorWorldBrowserUIItem";
		}
		
		public string GetStandinName(int index) {
			return "----------";
		}
		
		/// <summary>
		/// Every cell takes the grid layout's cell size, with no flexible growth.
		/// </summary>
		public Size GetElementSize(int index) {
			return new Size(_layout.cellSize.x, _layout.cellSize.y);
		}

		public Size GetElementMinSize(int index) {
			return new Size(_layout.cellSize.x, _layout.cellSize.y);
		}
		
		public int GetElementFlexibleWidth(int index) {
			return 0;
		}
		
		public int GetElementFlexibleHeight(int index) {
			return 0;
		}

		/// <summary>
		/// Elements of other types are ignored. A world browser item receives the world id at its
		/// Index.
		/// </summary>
		public void OnSetupElement(ICollectionViewElement element) {
			var cell = element as LevelEditorWorldBrowserItem;
			if (cell == null) {
				return;
			}
			
			int dataIndex = cell.Index;
			cell.Configure(this);
			
			cell.Setup(GetElementData(dataIndex));
		}
		
		public void OnCleanupElement(ICollectionViewElement element) {
			var cell = element as LevelEditorWorldBrowserItem;
			if (cell == null) {
				return;
			}
			
			cell.Reset();
		}

		/// <summary>
		/// An index past the end of the list yields 1.
		/// </summary>
		public int GetElementData(int index) {
			if (index < _worldIds.Count) {
				return _worldIds[index];
			}
			else {
				return 1;
			}
		}
		// ----- end collection view delegate / data provider methods -----

		/********** API **********/
		public void OnAPIRequestSuccess(IAPIRequest request, Belsavel.Core.API.ResponseMessage response) {
			ProcessingViewController.Dismiss();
			// Ids are read again from the Worlds model and the form is refreshed, so the next add
			// uses a fresh id.
			_worldIds = Belsavel.Core.GameContextModel<Belsavel.Game.WorldsMessage, Belsavel.Game.Worlds>.Instance.SortedWorldIds();
			RefreshWorldInputField();
			if (_collectionView != null && _collectionView.DataProvider != null) {
				_collectionView.ReloadData();
			}
		}

		public void OnAPIRequestError(IAPIRequest request, ResponseMessage response) {
			ProcessingViewController.Dismiss();
		}
	}
}
