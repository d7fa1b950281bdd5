/*
 * String helpers for removing a substring, stripping an extension, detecting reparse points along
 * a directory chain, checking HTTP URLs and truncating. Each method works on its input alone.
 */
using System;
using UnityEngine;

namespace Belsavel.Core
{
    public static class StringExtensions
    {
        public static char[] InvalidFileChars = new char[] { '/', '?', '<', '>', '\\', ':', '*', '|', '"' };

        public static string RemoveSubstring(this string inputStr, string removeStr)
        {
            // Only the first occurrence is removed; for example, "a-b-c" with "-" gives "ab-c".
            int loc = inputStr.IndexOf(removeStr);
            if (loc < 0)
            {
                return inputStr;
            }

            return inputStr.Remove(loc, removeStr.Length);
        }

        public static string RemoveExtension(this string path)
        {
            // Only the last extension is measured, so "dir/file.tar.gz" gives "dir/file.tar".
            string extension = System.IO.Path.GetExtension( path );
            return path.Substring( 0, path.Length - extension.Length );
        }
        
        public static bool PathContainsReparsePoint( this string path )
        {
            var dirInfo = new System.IO.DirectoryInfo( path );

            // Walks from the path up to the filesystem root and returns true at the first entry,
            // the path itself or any ancestor, that is marked as a reparse point.
            while ( dirInfo != null )
            {
                var current = dirInfo.FullName;
                var check = new System.IO.FileInfo( current );
                if ( check.Attributes.HasFlag( System.IO.FileAttributes.ReparsePoint ) )
                {
                    return true;
                }

                dirInfo = System.IO.Directory.GetParent( current );
            }

            return false;
        }

        public static bool CheckValidURL(this string source)
        {
            Uri uri;
            return Uri.TryCreate(source, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
        
        public static string Truncate(this string inputStr, int maxLength)
        {

            // Null strings, empty strings and strings no longer than maxLength come back
            // unchanged.
            if (!String.IsNullOrEmpty(inputStr) && inputStr.Length > maxLength)
            {
                return inputStr.Substring(0, maxLength);
            }

            return inputStr;
        }
      }
}
