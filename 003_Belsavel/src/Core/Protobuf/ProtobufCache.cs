using System;
using System.IO;
using ProtoBuf;

namespace Belsavel.Core.Protobuf
{
    /// <summary>
    /// Keeps one message in a file on disk.
    /// </summary>
    public class ProtobufCache<T> where T : ProtobufMessage
    {
        private readonly string _path;

        public ProtobufCache(string path)
        {
            _path = path;
        }

        public bool CacheExists()
        {
            return File.Exists(_path);
        }

        /// <summary>
        /// Null when the file is missing or cannot be read as a T.
        /// </summary>
        public T ReadFromCache()
        {
            if (!CacheExists())
            {
                return null;
            }
            try
            {
                return ProtobufMessage.Deserialize<T>(File.ReadAllBytes(_path));
            }
            catch (IOException)
            {
                return null;
            }
            catch (ProtoException)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the message whole beside the file, then moves it in the file's place: a reader (the next start)
        /// never reads a part of it.
        /// </summary>
        public void WriteToCache(T message)
        {
            try
            {
                string written = _path + "." + Guid.NewGuid().ToString("N");
                File.WriteAllBytes(written, message.Serialize());
                File.Move(written, _path, true);
            }
            catch (IOException e)
            {
                throw new ProtobufCacheException("Cannot write " + _path, e);
            }
            catch (UnauthorizedAccessException e)
            {
                throw new ProtobufCacheException("Cannot write " + _path, e);
            }
        }

        public void DeleteCache()
        {
            try
            {
                File.Delete(_path);
            }
            catch (IOException e)
            {
                throw new ProtobufCacheException("Cannot delete " + _path, e);
            }
            catch (UnauthorizedAccessException e)
            {
                throw new ProtobufCacheException("Cannot delete " + _path, e);
            }
        }
    }

    public class ProtobufCacheException : Exception
    {
        public ProtobufCacheException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
