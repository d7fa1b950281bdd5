/*
 * Configures and animates one animal cell in the collection book. Configure sets the cell to a
 * covered state (bush, plus a lock for quest unlocks) and starts loading the animal sprite. Reveal
 * is a coroutine that plays the reveal animation and marks the cell busy until it ends, and
 * Cleanup restores the default look. Taps pass the cell's collection index to the owning book
 * view.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;
using System.Collections;

namespace Belsavel.Game.UI
{
    public class CollectionAnimalCellConfig
    {
        public bool shouldShowBush = false;
        public bool unlockedByQuest = false;
        public int collectionIndex;
        public CollectionBookView bookView = null;
        public string imageName;
    }

    public class CollectionAnimalCell : MonoBehaviour, IConfigurable<CollectionAnimalCellConfig>, ICollectionViewElement
    {
        [SerializeField] Image _lockImage = null;
        [SerializeField] Image _bushImage = null;
        [SerializeField] GameObject _leaves = null;
        [SerializeField] Image _animalImage = null;
        [SerializeField] GameObject _newTag = null;
        [SerializeField] GameObject _sunburst = null;
        [SerializeField] Animator _animator = null;

        CollectionBookView _bookView = null;
        int _collectionIndex;

        bool _isAnimating = false;

        public void Configure(CollectionAnimalCellConfig config)
        {
            _bushImage.gameObject.SetActive(config.shouldShowBush);
            // The lock shows only on a bushed cell whose animal is unlocked by a quest.
            _lockImage.gameObject.SetActive(config.unlockedByQuest && config.shouldShowBush);
            _leaves.SetActive(false);
            _collectionIndex = config.collectionIndex;
            _bookView = config.bookView;
            // Clears Reveal so a configured cell starts covered, even after an earlier reveal.
            _animator.SetBool("Reveal", false);
            _animalImage.AsyncLoadSprite(config.imageName);

            _newTag.SetActive(false);
            _sunburst.SetActive(false);

            _isAnimating = false;
        }

        /// <summary>
        /// Stops coroutines only while a reveal is running, then returns the cell to its default:
        /// bush visible in white, sprite cleared, lock, leaves, tag and sunburst hidden.
        /// </summary>
        public void Cleanup()
        {
            if (_isAnimating)
            {
                _isAnimating = false;
                StopAllCoroutines();
            }

            _animator.SetBool("Reveal", false);
            _animator.SetTrigger("Idle");
            
            _animalImage.sprite = null;
            _bushImage.gameObject.SetActive(true);
            _bushImage.color = Color.white;
            _lockImage.gameObject.SetActive(false);
            _leaves.SetActive(false);
            _newTag.SetActive(false);
            _sunburst.SetActive(false);
        }

        public bool IsAnimating()
        {
            return _isAnimating;
        }

        /// <summary>
        /// Plays the tap animation and asks the book view set by Configure to select this cell's
        /// collection index.
        /// </summary>
        public void OnTapped()
        {
            _animator.SetTrigger("Tapped");
            _bookView.SelectCell(_collectionIndex);
        }

        /// <summary>
        /// Cleanup's StopAllCoroutines ends this only if it was started on this component. The wait
        /// reads layer 0's current state length right after setting Reveal, so it uses whichever
        /// state is current at that moment.
        /// </summary>
        public IEnumerator Reveal(float delay)
        {
            _isAnimating = true;
            yield return new WaitForSeconds(delay);

            _animator.SetBool("Reveal", true);
            _leaves.SetActive(true);
            _newTag.SetActive(true);
            _sunburst.SetActive(true);
            float timeTillComplete = _animator.GetCurrentAnimatorStateInfo(0).length;
            yield return new WaitForSeconds(timeTillComplete);            

            _isAnimating = false;
        }

        public int Index { get; set; }
    }
}
