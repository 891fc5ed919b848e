// Stand-in for the FlatRedBall engine: FileManager, paths, the user's folders and XML files.
using System;
using System.IO;
using System.Xml.Serialization;

namespace FlatRedBall.IO
{
    public static class FileManager
    {
        /// <summary>A relative path is taken from the program's folder, where the content is copied.</summary>
        internal static string MakeAbsolute(string path)
        {
            return Path.IsPathRooted(path) ? path : Path.Combine(AppContext.BaseDirectory, path);
        }

        /// <summary>
        /// A writable folder for the named user: &lt;local application data&gt;/&lt;program&gt;/&lt;userName&gt;/,
        /// created if needed, with a trailing separator.
        /// </summary>
        public static string GetUserFolder(string userName)
        {
            string program = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? "FlatRedBall";
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), program, userName);
            Directory.CreateDirectory(folder);
            return folder + Path.DirectorySeparatorChar;
        }

        public static bool FileExists(string fileName)
        {
            return File.Exists(MakeAbsolute(fileName));
        }

        /// <summary>"content/a/b.achx" gives "b.achx"; either kind of slash separates.</summary>
        public static string RemovePath(string fileName)
        {
            int lastSeparator = fileName.LastIndexOfAny(new[] { '/', '\\' });
            return fileName.Substring(lastSeparator + 1);
        }

        /// <summary>"content/a/b.achx" gives "content/a/b"; a dot in a folder name is not an extension.</summary>
        public static string RemoveExtension(string fileName)
        {
            int lastDot = fileName.LastIndexOf('.');
            int lastSeparator = fileName.LastIndexOfAny(new[] { '/', '\\' });
            return lastDot > lastSeparator ? fileName.Substring(0, lastDot) : fileName;
        }

        public static void XmlSerialize<T>(T objectToSerialize, string fileName)
        {
            string path = MakeAbsolute(fileName);
            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = File.Create(path))
            {
                serializer.Serialize(stream, objectToSerialize);
            }
        }

        public static T XmlDeserialize<T>(string fileName)
        {
            using (var stream = File.OpenRead(MakeAbsolute(fileName)))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static void XmlDeserialize<T>(string fileName, out T objectToDeserialize)
        {
            objectToDeserialize = XmlDeserialize<T>(fileName);
        }

        /// <summary>A deep copy, made by writing the object to XML and reading it back.</summary>
        public static T CloneObject<T>(T objectToClone)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, objectToClone);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}
