using System;
using System.IO;

namespace SportsDriveRecorder.Const
{
    /// <summary>
    /// アプリケーション共通の定数
    /// </summary>
    public static class CommonConst
    {
        #region 列挙型

        /// <summary>
        /// 画面の表示モード
        /// </summary>
        public enum DispMode
        {
            /// <summary> 一体型 </summary>
            AllInOne,
            /// <summary> セパレート型 </summary>
            Separate,
            /// <summary> タブ表示 </summary>
            Tab,
            /// <summary> 全画面表示 </summary>
            AllScreen,
        }

        /// <summary>
        /// 再生状態
        /// </summary>
        public enum PlayStatus
        {
            /// <summary> データなし </summary>
            NoData,
            /// <summary> 停止 </summary>
            Stop,
            /// <summary> 読込済み </summary>
            Opened,
            /// <summary> 再生中 </summary>
            Playing,
            /// <summary> 一時停止 </summary>
            Paused,
        }

        /// <summary>
        /// 再生の種類
        /// </summary>
        public enum PlayType
        {
            /// <summary> 走行記録 </summary>
            Movie,
            /// <summary> イベント記録 </summary>
            Event,
        }

        #endregion

        #region ファイル

        /// <summary>
        /// 記録・移動管理データのファイル名
        /// </summary>
        public const string FILE_NAME_VREC = "MVREC.VREC";

        /// <summary>
        /// 移動保護情報のファイル名
        /// </summary>
        public const string FILE_NAME_PRCT = "MVEVINFO.PRCT";

        /// <summary>
        /// 本体設定の書込みファイル名
        /// </summary>
        public const string FILE_NAME_SETTING_WRITE = "SETWRITE.INF";

        /// <summary>
        /// グループ定義ファイル名
        /// </summary>
        public const string FILE_NAME_CARGROUP = "CARGROUP.INF";

        /// <summary>
        /// 本体設定の書込みファイルのサイズ
        /// </summary>
        public const int FILE_SIZE_SETTING_WRITE = 1024;

        /// <summary>
        /// カードのルートから見た記録フォルダ
        /// </summary>
        public const string DIR_PATH_CARD_SUBDIR = "MOVIE";

        /// <summary>
        /// サムネイルの作業フォルダ（無ければ作成）
        /// </summary>
        public static readonly string DIR_PATH_THUMB = CreateWorkDir("thumb");

        /// <summary>
        /// 一時ファイルの作業フォルダ（無ければ作成）
        /// </summary>
        public static readonly string DIR_PATH_TMP = CreateWorkDir("tmp");

        #endregion

        #region 表示

        /// <summary>
        /// メインカメラのトリップ名の末尾
        /// </summary>
        public const string TRIP_NAME_END_WITH_MAIN = "_M";

        /// <summary>
        /// サブカメラのトリップ名の末尾
        /// </summary>
        public const string TRIP_NAME_END_WITH_SUB = "_S";

        /// <summary>
        /// メインカメラの表示文字
        /// </summary>
        public const string DISP_TXT_MAIN_CAMERA = "メインカメラ";

        /// <summary>
        /// サブカメラの表示文字
        /// </summary>
        public const string DISP_TXT_SUB_CAMERA = "サブカメラ";

        /// <summary>
        /// イベントより前に表示する時間（タイムスタンプ単位：ミリ秒）
        /// </summary>
        public const int EVENT_TIME_SPAN_FRONT = 10000;

        /// <summary>
        /// イベントより後に表示する時間（タイムスタンプ単位：ミリ秒）
        /// </summary>
        public const int EVENT_TIME_SPAN_BACK = 5000;

        /// <summary>
        /// データが無い時の日時ラベル
        /// </summary>
        public const string DATETIME_LABEL_NODATA = "----.--.-- --:--:--";

        /// <summary>
        /// 画面タイトル（データなし）
        /// </summary>
        public const string FMT_FORM_TITLE_DEFAULT = "SportsDriveRecorder";

        /// <summary>
        /// 画面タイトル（走行記録）：{0} は動画のパス
        /// </summary>
        public const string FMT_FORM_TITLE_MOVIE = "SportsDriveRecorder - 走行記録 - {0}";

        /// <summary>
        /// 画面タイトル（イベント記録）：{0} は動画のパス
        /// </summary>
        public const string FMT_FORM_TITLE_EVENT = "SportsDriveRecorder - イベント記録 - {0}";

        #endregion

        /// <summary>
        /// 作業フォルダのパスを返す。無ければ作成する
        /// </summary>
        /// <param name="name">フォルダ名</param>
        /// <returns>フォルダのパス</returns>
        private static string CreateWorkDir(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "SportsDriveRecorder", name);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
