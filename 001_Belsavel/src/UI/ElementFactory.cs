using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.UI {
	public class ElementFactory : MonoBehaviour, IElementFactory {
		private ICollectionViewDataProvider _dataProvider;
		public ICollectionViewDataProvider DataProvider {
			get { return _dataProvider;}
			set { _dataProvider = value;}
		} 
		
		public GameObject GetStandin(int index) {
			GameObject standin = new GameObject();
			standin.transform.localScale = Vector3.one;
			
			if (_dataProvider != null) {
				standin.name = _dataProvider.GetStandinName(index);
				LayoutElement element = standin.AddComponent<LayoutElement>();
				
				Size minSize = _dataProvider.GetElementMinSize(index);
				element.minWidth = minSize.width;
				element.minHeight = minSize.height;
				
				Size preferedSize = _dataProvider.GetElementSize(index);
				element.preferredWidth = preferedSize.width;
				element.preferredHeight = preferedSize.height;
				
				element.flexibleWidth = _dataProvider.GetElementFlexibleWidth(index);
				element.flexibleHeight = _dataProvider.GetElementFlexibleHeight(index);
			}
			return standin;
		}
		
		/// <summary>
		/// The loaded object is handed to the callback unchanged; CollectionView handles naming and
		/// placement.
		/// </summary>
		public void LoadElement(string prefabName, OnLoadCallback callback) {
			PrefabLoader.InstantiateOnObject(gameObject, prefabName, delegate(GameObject loadedObject) {
				callback(loadedObject);
			});
		}
	}
}
