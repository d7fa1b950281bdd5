/*
 * Installs the protobuf runtime type model once and resolves message type names that the model
 * can't map by itself. Type names containing Belsavel.Game are looked up in the assembly that
 * defines AppConstantsMessage. All other names are looked up in the assembly that defines
 * SelfDescribingProtobufMessage. Both assemblies are found on first use and cached in static
 * fields.
 */
using System;
using System.Reflection;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using ProtoBuf.Meta;
using UnityEngine;

namespace Belsavel.Core
{
    public class ProtobufInit : MonoBehaviour
    {
        private static Assembly _appMessageAssembly;
        private static Assembly _sharedMessageAssembly;
        private static bool _isInitialized;

        private void Awake()
        {
            Initialize();
        }

        public static void Initialize()
        {
            // The static flag makes repeated calls, from Awake on several components or made
            // directly, install the model and handler only once.
            if (_isInitialized)
            {
                return;
            }
            _isInitialized = true;

            ProtobufMessage.SetRuntimeTypeModel(new S8ProtobufTypeModel());
            ProtobufMessage.Model.DynamicTypeFormatting += HandleDynamicTypeFormatting;
        }

        private static void HandleDynamicTypeFormatting(object sender, TypeFormatEventArgs args)
        {
            if (args.Type != null)
            {
                // Nothing to do, we already have a Type
                return;
            }

            Assembly potentialAssembly = GetAssemblyForMessageType(args.FormattedName);
            if (args.Type == null && !String.IsNullOrEmpty(args.FormattedName))
            {
                // The part before the first comma is the type name without its assembly qualifier,
                // e.g. "Belsavel.Game.FooMessage, SomeAssembly" gives "Belsavel.Game.FooMessage";
                // GetType returns null if the chosen assembly lacks it.
                string originalTypeName = args.FormattedName.Split(',').GetFirst();
                args.Type = potentialAssembly.GetType(originalTypeName);
            }
        }

        private static void HandleDefaultDynamicTypeFormatting(object sender, TypeFormatEventArgs args)
        {
            if (args.Type == null && !String.IsNullOrEmpty(args.FormattedName))
            {
                string originalTypeName = args.FormattedName.Split(',').GetFirst();
                args.Type = Assembly.GetExecutingAssembly().GetType(originalTypeName);
            }
        }

        public static Assembly GetAssemblyForMessageType(string messageType)
        {
            // A plain substring test, so a name containing that text anywhere, including in its
            // assembly part, picks the app assembly.
            if (messageType.Contains("Belsavel.Game"))
            {
                return GetAppMessageAssembly();
            }
            else
            {
                return GetSharedMessageAssembly();
            }
        }

        private static Assembly GetSharedMessageAssembly()
        {
            if (_sharedMessageAssembly == null)
            {
                _sharedMessageAssembly = Assembly.GetAssembly(typeof(SelfDescribingProtobufMessage));
            }
            return _sharedMessageAssembly;
        }

        private static Assembly GetAppMessageAssembly()
        {
            if (_appMessageAssembly == null)
            {
                _appMessageAssembly = Assembly.GetAssembly(typeof(AppConstantsMessage));
            }
            return _appMessageAssembly;
        }
    }
}
