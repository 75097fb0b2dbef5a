// 替代实现（stand-in）：代替 SevenZipSharp 中 Utility.DownloadFileByFtpWebRequest 所调用的 SevenZipExtractor，
// 只打开 Unix compress 格式的 .Z 文件（LZW 解码交给 SharpZipLib），包内只有一个条目，名称为压缩文件名去掉 .Z。
using System;
using System.Collections.ObjectModel;
using System.IO;
using ICSharpCode.SharpZipLib.Lzw;

namespace SevenZip
{
    /// <summary>
    /// 压缩包内的条目信息
    /// </summary>
    public struct ArchiveFileInfo
    {
        public string FileName { get; set; }
        public int Index { get; set; }
    }

    /// <summary>
    /// 读取 .Z 压缩文件并解压其中的条目
    /// </summary>
    public sealed class SevenZipExtractor : IDisposable
    {
        private readonly string archiveFileName;

        public SevenZipExtractor(string archiveFullName)
        {
            archiveFileName = archiveFullName;

            // .Z 文件以 0x1F 0x9D 开头，其他数据无法打开
            byte[] magic = new byte[2];
            using (FileStream fs = File.OpenRead(archiveFullName))
            {
                // Only Unix compress data is accepted in this stub, unlike SevenZipSharp's
                // extractor, which opens any format the 7-Zip library reads.
                if (fs.Read(magic, 0, 2) != 2 || magic[0] != 0x1F || magic[1] != 0x9D)
                    throw new InvalidDataException("无法打开压缩文件：" + archiveFullName);
            }

            string name = Path.GetFileName(archiveFullName);
            if (name.EndsWith(".Z"))
                name = name.Substring(0, name.Length - 2);
            ArchiveFileData = new ReadOnlyCollection<ArchiveFileInfo>(new[] { new ArchiveFileInfo { FileName = name, Index = 0 } });
        }

        public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData { get; private set; }

        public void ExtractFiles(string directory, params int[] indexes)
        {
            foreach (int index in indexes)
            {
                string target = Path.Combine(directory, ArchiveFileData[index].FileName);
                using (Stream input = new LzwInputStream(File.OpenRead(archiveFileName)))
                using (FileStream output = File.Create(target))
                {
                    input.CopyTo(output);
                }
            }
        }

        /// <summary>
        /// Does nothing in this stub, whereas SevenZipSharp's extractor releases its open archive
        /// and streams here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
