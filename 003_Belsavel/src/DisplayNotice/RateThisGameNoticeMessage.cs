/*
 * Notice message for a rate-this-game prompt: a nested DisplayNoticeMessage plus header, body and
 * button text, images and a url.
 */
using System;

using Belsavel.Core.Protobuf;
using Belsavel.Core.API;
using ProtoBuf;

using Belsavel.DisplayNotice;
namespace Belsavel.DisplayNotice{
    [System.Serializable]
    [ProtoContract]
    public class RateThisGameNoticeMessage : ProtobufMessage, INoticeMessage {
        [ProtoMember(1)]public DisplayNoticeMessage displayNotice;
        [ProtoMember(2)]public string headerText;
        [ProtoMember(3)]public string text;
        [ProtoMember(4)]public string buttonText;
        [ProtoMember(5)]public string image;
        [ProtoMember(6)]public string buttonImage;
        [ProtoMember(7)]public string backgroundImage;
        [ProtoMember(8)]public string url;

        public DisplayNoticeMessage DisplayNotice{
            get{
                return displayNotice;
            }
        }

        /// <summary>
        /// Returns the same fixed, fully qualified class name for every instance; no field affects
        /// it.
        /// </summary>
        public string ControllerNamespaceAndClassName{
            get{
                return "Belsavel.DisplayNotice.RateThisGameNoticeViewController";
            }
        }
    }
}
