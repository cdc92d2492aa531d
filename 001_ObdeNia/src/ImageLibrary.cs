/*
 * Keeps a name-keyed cache of images whose files sit in the temporary file system root. Added
 * files are copied there and loaded into memory. Init must run after TempFileSystem.Init and
 * before any other member, because it creates the dictionary and takes the folder path from
 * TempFileSystem.RootPath. FindFreeName keeps names unique, and the add, rename and remove methods
 * keep the cached entries and the files on disk in step. IsChanged records that the set was
 * modified.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;


namespace ObdeNia
{
    public class ImageLibrary
    {
        private Dictionary<string, Image> _imageList;

        /// <summary>
        /// Working directory
        /// </summary>
        public string Folder;

        /// <summary>
        /// Changed flag
        /// </summary>
        public bool IsChanged;

        private static ImageLibrary _instance;

        public void Init()
        {
            _imageList = new Dictionary<string, Image>();
            // RootPath ends with a directory separator. RemoveImage relies on this when it joins
            // Folder and the name by plain concatenation.
            Folder = TempFileSystem.RootPath;

            IsChanged = false;
        }

        public string AddImage(string filePath)
        {
            string imageName = Path.GetFileName(filePath);
            // The copy keeps the source file name unless that name is taken, so the returned name
            // may differ from the input file name.
            imageName = FindFreeName(imageName);

            string targetPath = Path.Combine(Folder, imageName);
            File.Copy(filePath, targetPath);

            Image img = LoadImage(targetPath);
            _imageList.Add(imageName, img);

            IsChanged = true;

            return imageName;
        }

        /// <summary>
        /// Registers an already loaded image under a free name without copying any file.
        /// RenameImage copies the file itself.
        /// </summary>
        private string AddImage(string imageName, Image img)
        {
            imageName = FindFreeName(imageName);

            _imageList.Add(imageName, img);

            IsChanged = true;

            return imageName;
        }

        private string FindFreeName(string imageName)
        {
            string extension = Path.GetExtension(imageName);
            string name = Path.GetFileNameWithoutExtension(imageName);

            int nextId = 1;
            // Suffixes accumulate rather than replace. With a.png and a1.png taken, name goes a,
            // a1, a12, which gives a12.png.
            while (_imageList.ContainsKey(name + extension))
            {
                name += nextId.ToString();
                nextId++;
            }

            return name + extension;
        }
        
        public void RemoveImage(string imageName)
        {
            if (_imageList.ContainsKey(imageName))
            {
                _imageList.Remove(imageName);
                if (File.Exists(Folder + imageName))
                    File.Delete(Folder + imageName);
                IsChanged = true;
            }
        }

        public void RenameImage(string originName, string newName)
        {
            // The new name passes through FindFreeName and may gain a numeric suffix. The old file
            // is copied under that name, then the old file and its entry are removed.
            if (_imageList.ContainsKey(originName) && !string.IsNullOrEmpty(newName) && originName != newName)
            {
                Image img = GetImage(originName);
                string name = AddImage(newName, img);
                File.Copy(Path.Combine(Folder, originName), Path.Combine(Folder, name), true);
                RemoveImage(originName);
                IsChanged = true;
            }
        }

        public bool ImageExits(string name)
        {
            if (!string.IsNullOrEmpty(name))
                return _imageList.ContainsKey(name);
            else
                return false;
        }

        public Image GetImage(string imageName)
        {
            if (_imageList.ContainsKey(imageName))
                return _imageList[imageName];
            else
            {
                Console.WriteLine("Image " + imageName + " not found");
                // Unknown names return the shared default icon rather than null, so this cannot
                // test whether an image exists; ImageExits does that.
                return GetDefaultImage();
            }
        }

        public byte[] GetImageBytes(string imageName)
        {
            // Reads the file from disk on every call instead of using the cached image. Unknown
            // names return null.
            if (_imageList.ContainsKey(imageName))
                return File.ReadAllBytes(Path.Combine(Folder, imageName));
            else
                return null;
            
        }

        private Image _defaultImage = null;

        public Image GetDefaultImage()
        {
            // Created once from the embedded resource and cached, so every caller gets the same
            // Image instance.
            if (_defaultImage == null)
                _defaultImage = Image.FromHbitmap(
                    Resources.DefaultComponentIcon.GetHbitmap());
            return _defaultImage;
        }

        public void LoadImages()
        {
            DirectoryInfo directory = new DirectoryInfo(Folder);
            // Loads every file in the folder, whatever its extension. Dictionary.Add throws on a
            // name that is already cached, so this expects a freshly initialised library.
            FileInfo[] iconFiles = directory.GetFiles("*.*");

            foreach (FileInfo file in iconFiles)
            {
                Image img = LoadImage(file.FullName);
                _imageList.Add(file.Name, img);
            }
        }

        private Image LoadImage(string file)
        {
            Console.WriteLine("Loading image " + file);
            if (file.EndsWith(".svg"))
            {
                System.Globalization.CultureInfo previousCultureInfo; // svg loaders needs to use en culture. Return back previous
                previousCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
                Svg.SvgDocument document = Svg.SvgDocument.Open(file);
                Bitmap bmp = document.Draw();
                System.Threading.Thread.CurrentThread.CurrentCulture = previousCultureInfo;
                return bmp;
            }
            else
            {
                Image returnImage = null;
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // The file is copied into memory so the file handle can close. The
                    // MemoryStream stays open because Image.FromStream needs its stream for as
                    // long as the image exists.
                    MemoryStream ms = new MemoryStream();
                    fs.CopyTo(ms);
                    ms.Position = 0;
                    returnImage = Image.FromStream(ms);
                    fs.Close();
                }
                return returnImage;
            }


        }

        public long GetImageFileSize(string imageName)
        {
            DirectoryInfo directory = new DirectoryInfo(Folder);
            // The image name is used as a search pattern. If the file is absent the array is
            // empty, and indexing it throws.
            FileInfo[] image = directory.GetFiles(imageName);
            return image[0].Length;
        }



        public List<string> ImagesNames
        {
            get
            {
                // Returns a snapshot list, so later adds or removes do not change it.
                List<string> ret = new List<string>();
                foreach (string key in _imageList.Keys)
                    ret.Add(key);
                return ret;
            }
        }

        public static ImageLibrary Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ImageLibrary();
                return _instance;
            }
        }


    }
}
