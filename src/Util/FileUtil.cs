/*
 * Helpers for the paths of recorded video files: splitting a path into folder and name, listing
 * the MP4 and DAT files of a folder in name order, and parsing names of the form "trip_NNNN.ext".
 * GetTripName and GetOiban both go through SplitMoveName, so they accept and reject exactly the
 * same names. CreateImage loads an image from an in-memory copy of the file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// ファイル操作のユーティリティ
    /// </summary>
    public static class FileUtil
    {
        /// <summary>
        /// MP4ファイルの拡張子
        /// </summary>
        public const string EXTENSION_MP4 = ".MP4";

        /// <summary>
        /// DATファイルの拡張子
        /// </summary>
        public const string EXTENSION_DAT = ".DAT";

        /// <summary>
        /// 追番の桁数
        /// </summary>
        private const int OIBAN_LENGTH = 4;

        /// <summary>
        /// パスを結合する
        /// </summary>
        public static string CombinePath(string path1, string path2)
        {
            // Null parts become empty strings, so CombinePath(null, "a.MP4") gives "a.MP4" instead
            // of throwing.
            return Path.Combine(path1 ?? string.Empty, path2 ?? string.Empty);
        }

        /// <summary>
        /// パスをフォルダとファイル名に分ける。フォルダを指定した場合、ファイル名は空
        /// </summary>
        public static void GetFileName(string path, out string dir, out string fileName)
        {
            // Only a folder that exists is taken whole; any other path, even one that does not
            // exist, is split, so "C:\rec\trip_0001.MP4" gives "C:\rec" and "trip_0001.MP4".
            if (Directory.Exists(path))
            {
                dir = path;
                fileName = string.Empty;
            }
            else
            {
                dir = Path.GetDirectoryName(path);
                fileName = Path.GetFileName(path);
            }
        }

        /// <summary>
        /// フォルダ（ファイルを指定した場合はそのフォルダ）にある動画ファイルを名前順で取得する
        /// </summary>
        public static List<string> GetMoveFiles(string path)
        {
            // A file path, existing or not, is reduced to its folder; if that folder is empty or
            // missing, the method returns an empty list instead of throwing.
            string dir = Directory.Exists(path) ? path : Path.GetDirectoryName(path);
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                return new List<string>();
            }
            // Extensions match case-insensitively, and the ordinal ignore-case sort orders the
            // numbers correctly only because they are zero-padded, e.g. "trip_0009" before
            // "trip_0010".
            return Directory.GetFiles(dir)
                .Where(f => ExtensionEquals(f, EXTENSION_MP4) || ExtensionEquals(f, EXTENSION_DAT))
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        /// <summary>
        /// 動画ファイル名（パス、または管理情報内の16バイトの名前）からトリップ名を取得する。
        /// 「トリップ名_追番4桁.拡張子」の形式でなければ空文字
        /// </summary>
        public static string GetTripName(string path)
        {
            string name;
            int oiban;
            return SplitMoveName(path, out name, out oiban) ? name : string.Empty;
        }

        /// <summary>
        /// 動画ファイル名から追番を取得する。形式が違う場合は0
        /// </summary>
        public static int GetOiban(string path)
        {
            string name;
            int oiban;
            return SplitMoveName(path, out name, out oiban) ? oiban : 0;
        }

        /// <summary>
        /// 拡張子が一致するか（大文字小文字を区別しない）
        /// </summary>
        public static bool ExtensionEquals(string path, string extension)
        {
            return string.Equals(Path.GetExtension(path), extension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// ファイルをロックせずに画像を読込む
        /// </summary>
        public static Image CreateImage(string path)
        {
            // Reading all the bytes first releases the file at once, so the file can be replaced
            // while the Image is in use; the MemoryStream stays open because Image.FromStream
            // needs its stream for the life of the image.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }

        /// <summary>
        /// 動画ファイル名をトリップ名と追番に分ける
        /// </summary>
        private static bool SplitMoveName(string path, out string tripName, out int oiban)
        {
            tripName = string.Empty;
            oiban = 0;
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            // 管理情報内の名前は空白やNULで埋められている
            string name = Path.GetFileNameWithoutExtension(path.Trim('\0', ' '));
            int sep = name.LastIndexOf('_');
            // The name is rejected if it has no underscore or starts with one, if the text after
            // the last underscore is not exactly four characters, or if int.TryParse refuses that
            // text; "a_b_0012" gives "a_b" and 12, and "trip_12" fails.
            if (sep <= 0 || name.Length - sep - 1 != OIBAN_LENGTH || !int.TryParse(name.Substring(sep + 1), out oiban))
            {
                // This keeps the outputs at their defaults on every failure path.
                oiban = 0;
                return false;
            }
            tripName = name.Substring(0, sep);
            return true;
        }
    }
}
