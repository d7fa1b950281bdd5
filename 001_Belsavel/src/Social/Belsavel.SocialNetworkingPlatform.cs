/*
 * Defines the string names of the image sizes, and makes square the default.
 */
using Belsavel.Core;
using Belsavel.Core.SocialSignOn;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using UnityEngine;
using Belsavel.Core.AppConstants;
using Belsavel.UI;
using UnityEngine.SocialPlatforms;

namespace Belsavel.Social
{
    public class FacebookImageSizeConstants
    {
        public const string kFacebookImageSizeLarge  = "large";
        public const string kFacebookImageSizeNormal = "normal";
        public const string kFacebookImageSizeSmall  = "small";
        public const string kFacebookImageSizeAlbum  = "album";
        public const string kFacebookImageSizeSquare = "square";
        /// <summary>
        /// The default is defined through the square constant, so changing that constant also
        /// changes the default.
        /// </summary>
        public const string kFacebookDefaultImageSize = kFacebookImageSizeSquare; 
    }
}
