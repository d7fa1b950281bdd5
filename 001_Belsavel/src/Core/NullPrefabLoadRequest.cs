/*
 * Hands out one shared request object through a static property, created on first read, whose
 * Cancel has no effect.
 */
namespace Belsavel.Core
{

    public class NullPrefabLoadRequest : IPrefabLoadRequest
    {
        private static NullPrefabLoadRequest _instance;

        public NullPrefabLoadRequest(){}

        public static NullPrefabLoadRequest Instance
        {
            get
            {
                // The first read creates the object; every later read returns that same one.
                if (_instance == null)
                {
                    _instance = new NullPrefabLoadRequest();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The body is empty, so repeated calls change nothing.
        /// </summary>
        public void Cancel()
        {

        }
    }
}
