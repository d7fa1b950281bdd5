/*
 * Read-only view of a package message that passes its fields through unchanged, except for a null
 * bundle list.
 */
using UnityEngine;

using System.Collections.Generic;

namespace Belsavel.Core
{
    
    [System.Serializable]
    public class Package : IPackage {
        PackageMessage packageMessage;

        public Package(PackageMessage packageMessage) {
            this.packageMessage = packageMessage;
        }

        public IList<string> Bundles {
            get {
                // A missing bundle list yields a new empty list on each read, so anything added to
                // it is not kept in the message.
                if (packageMessage.bundles == null) {
                    return new List<string>();
                }

                return packageMessage.bundles;
            }
        }
        
        public string Name {
            get {
                return packageMessage.name;
            }
        }

        /// <summary>
        /// Lower values sort first in DefaultPackageManagerAssistant.
        /// </summary>
        public int Priority {
            get {
                return packageMessage.priority;
            }
        }

        public int MinLevel {
            get {
                return packageMessage.minLevel;
            }
        }
    }
}
