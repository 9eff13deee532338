/*
 * Builds an in-memory view of a recorder card folder. The constructor groups movie files by trip
 * name into runs of consecutive numbers, and each run becomes a TripData; it also reads the VREC
 * records and PRCT event records that chapters and events are later matched against. When
 * threading is requested, two background threads then repeatedly pick the next ChapterData or
 * event that lacks picture data or a thumbnail, and build one per pass. They serve the list chosen
 * by DispActiveType first. ChapterData caches start time, timestamp and frame span lazily and
 * finds its neighbours through its parent's chapter list. Dispose stops both threads, kills ffmpeg
 * processes and disposes every trip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using DataLibrary.Util;
using System.IO;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;
using DataLibrary.Pictures.Types;
using DataLibrary.GPS;
using System.Linq;

namespace SportsDriveRecorder.Types
{
	/// <summary>
	/// SDカードで開いたデータを保持するクラス
	/// </summary>
	public class CardData : IDisposable
	{
		/// <summary>
		/// 外部から指定可
		/// </summary>
		public enum ActiveType
		{
			/// <summary>
			/// 通常動画
			/// </summary>
			MovieRec,
			/// <summary>
			/// イベント動画
			/// </summary>
			EventRec,
		}

		/// <summary>
		/// 処理スレッド用
		/// </summary>
		private const int THREADED_SLEEP_MSEC = 200;
		/// <summary>
		/// Retry limits for the background passes. A chapter or event stops being picked once its
		/// retry counter reaches 5. Counters rise on every create attempt, so a file that never
		/// yields data is tried at most 5 times.
		/// </summary>
		private const int MAX_RETRY_CNT_PICTUREDATA = 5;
		private const int MAX_RETRY_CNT_THUMBNAIL = 5;
		/// <summary>
		/// Chooses which list the worker threads serve first. It is written by SetActiveType and
		/// read by the workers without a lock.
		/// </summary>
		private ActiveType activeType = ActiveType.MovieRec;
		/// <summary>
		/// Created only when the constructor gets isRunThreaded true. Dispose sets them back to
		/// null after stopping them.
		/// </summary>
		private Thread wkThreadPctData = null;
		private Thread wkThreadThumbnail = null;
		public ActiveType DispActiveType { get { return this.activeType; } }

		/// <summary>
		/// トリップ ファイル名 @_123_n.MP4
		/// </summary>
		private List<TripData> tripList = new List<TripData>();
		/// <summary>
		/// Exposes the live list, not a copy. It is sorted once in the constructor and cleared by
		/// Dispose.
		/// </summary>
		public List<TripData> TripList { get { return this.tripList; } }

		/// <summary>
		/// MOVEデータ
		/// </summary>
		private List<MoveProtectInfo> moveProtectList = new List<MoveProtectInfo>();
		/// <summary>
		/// Sorted by DateTime after construction. Each PRCT slot can contribute a main entry, a sub
		/// entry, or both.
		/// </summary>
		public List<MoveProtectInfo> MoveProtectList { get { return this.moveProtectList; } }

		/// <summary>
		/// 記録・移動管理データ  MVREC.VREC
		/// </summary>
		private List<VrecMoveManagerInfo> vrecList = new List<VrecMoveManagerInfo>();
		/// <summary>
		/// VREC records in file order. ChapterData's constructor scans this list to find its own
		/// record.
		/// </summary>
		public List<VrecMoveManagerInfo> VrecList { get { return this.vrecList; } }

		/// <summary>
		/// サムネイル画像生成
		/// </summary>
		private FfmpegUtil ffmpeg = new FfmpegUtil();

		/// <summary>
		/// SDカードで開いたパス
		/// </summary>
		private string openSourcePath;
		/// <summary>
		/// The path given to the constructor: a folder, the VREC or PRCT file, or a single movie
		/// file.
		/// </summary>
		public string OpenSourcePath { get { return this.openSourcePath; } }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="path"></param>
		public CardData(string path) : this(path, true)
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="path"></param>
		/// <param name="isRunThreaded"></param>
		public CardData(string path, bool isRunThreaded)
		{
			// 指定したファイル、ディレクトリが正当かどうか
			string dir, fileName;
			FileUtil.GetFileName(path, out dir, out fileName);
			// An empty file name (a folder) or the VREC or PRCT name, compared upper-cased, loads
			// the whole folder. Any other name is opened as one movie on its own.
			if (string.IsNullOrEmpty(fileName) || fileName.ToUpper() == CommonConst.FILE_NAME_VREC || fileName.ToUpper() == CommonConst.FILE_NAME_PRCT)
			{
				// Both management files are looked for next to the given path, in the same folder.
				string pathVrec = FileUtil.CombinePath(dir, CommonConst.FILE_NAME_VREC);
				string pathPrct = FileUtil.CombinePath(dir, CommonConst.FILE_NAME_PRCT);

				// 動画ファイル名を取得
				List<string> fileNameList = FileUtil.GetMoveFiles(path);

				// トリップ名ごとにまとめたファイルリスト
				SortedList<string, List<string>> sortFileList = new SortedList<string, List<string>>();
				// Groups files by the trip name FileUtil.GetTripName returns. Within a trip, a
				// later file with the same number as one already kept is dropped, so the first
				// listed copy wins.
				foreach (string fn in fileNameList)
				{
					string tripName = FileUtil.GetTripName(fn);
					if (sortFileList.ContainsKey(tripName))
					{
						int oiban = FileUtil.GetOiban(fn);
						bool contain = false;
						foreach (string flfn in sortFileList[tripName])
						{
							if (FileUtil.GetOiban(flfn) == oiban)
							{
								contain = true;
								break;
							}
						}

						if (!contain)
						{
							sortFileList[tripName].Add(fn);
						}
					}
					else
					{
						List<string> fileList = new List<string>();
						fileList.Add(fn);
						sortFileList[tripName] = fileList;
					}
				}

				// Records are loaded before any TripData is made, because ChapterData's
				// constructor matches itself against parent.Parent.VrecList.
				this.ReadDataVrec(pathVrec);
				this.ReadDataPrct(pathPrct);

				// 移動データ
				List<MoveProtectInfo> tmpMoveProtectList = new List<MoveProtectInfo>();
				// OrderBy is stable, so events with equal DateTime keep file order, with main
				// before sub within a slot.
				tmpMoveProtectList.AddRange(this.moveProtectList.OrderBy(prct => prct.DateTime));
				this.moveProtectList = tmpMoveProtectList;

				// トリップデータ
				foreach (string tripName in sortFileList.Keys)
				{
					List<string> newFiles = new List<string>();
					// Sorted by number so that gaps show up when neighbours are compared.
					newFiles.AddRange(sortFileList[tripName].OrderBy(x => FileUtil.GetOiban(x)));

					// 打ち切り無し連番ファイルリストの取得
					List<string> chapterFileList = new List<string>();
					// An empty befFile marks the first file of the trip, which always starts a
					// run.
					string befFile = string.Empty;
					foreach (string fileName2 in newFiles)
					{
						if (String.IsNullOrEmpty(befFile))
						{
							chapterFileList.Add(fileName2);
							befFile = fileName2;
							continue;
						}
						// Splits a trip wherever the number jumps. For example, numbers 1,2,3,5,6
						// give two TripData under the same trip name, holding [1,2,3] and [5,6].
						if ((FileUtil.GetOiban(befFile) + 1) != FileUtil.GetOiban(fileName2))
						{
							// 1つ前と番号が繋がっていない場合
							TripData tData = new TripData(this, chapterFileList.ToArray(), tripName);
							this.tripList.Add(tData);
							chapterFileList.Clear();
							chapterFileList.Add(fileName2);
						}
						else
						{
							chapterFileList.Add(fileName2);
						}

						befFile = fileName2;
					}

					// Flushes the last run, which is non-empty whenever the trip had at least one
					// file.
					if (chapterFileList.Count > 0)
					{
						TripData tData = new TripData(this, chapterFileList.ToArray(), tripName);
						this.tripList.Add(tData);
					}
				}

				// 上記クラスのトリップ名でソートして返す(1･2･3･4)
				List<TripData> tmpTripList = new List<TripData>();
				// Orders trips by the start time of their first chapter, then by name. StartTime
				// may build PictureData when no VREC record matched; if that also fails,
				// DateTime.MaxValue puts the trip last.
				tmpTripList.AddRange(this.tripList.OrderBy(t => t.ChapterDataList.First().StartTime).ThenBy(t => t.TripName));
				this.tripList = tmpTripList;
			}
			else
			{
				// ファイル名は直接渡す
				TripData tData = new TripData(this, new string[] { path }, string.Empty);
				// A directly opened movie becomes one trip with an empty trip name.
				this.tripList.Add(tData);
			}

			// 接続したパス
			this.openSourcePath = path;

			// Workers start only after every list is complete. They are background threads at
			// BelowNormal priority, so they do not keep the process alive.
			if (isRunThreaded)
			{
				// pictureDataを作るスレッド
				this.wkThreadPctData = new Thread(this.ThreadedPictureData);
				this.wkThreadPctData.IsBackground = true;
				this.wkThreadPctData.Priority = ThreadPriority.BelowNormal;
				this.wkThreadPctData.Start();

				// サムネイルを作るスレッド
				this.wkThreadThumbnail = new Thread(this.ThreadedThumbnail);
				this.wkThreadThumbnail.IsBackground = true;
				this.wkThreadThumbnail.Priority = ThreadPriority.BelowNormal;
				this.wkThreadThumbnail.Start();
			}
		}

		/// <summary>
		/// Polled by both worker loops before each sleep; once it is true, each loop returns at its
		/// next check.
		/// </summary>
		private bool isDispose = false;
		public void Dispose()
		{
			// Each live worker gets up to 500 ms to notice isDispose and leave before Abort is
			// called on it.
			lock (this)
			{
				this.isDispose = true;

				if (wkThreadPctData != null && this.wkThreadPctData.IsAlive)
				{
					this.wkThreadPctData.Join(500);
					this.wkThreadPctData.Abort();
					this.wkThreadPctData = null;
				}

				if (wkThreadThumbnail != null && this.wkThreadThumbnail.IsAlive)
				{
					this.wkThreadThumbnail.Join(500);
					this.wkThreadThumbnail.Abort();
					this.wkThreadThumbnail = null;
				}
			}

			// A second Dispose call finds ffmpeg already set to null just below.
			this.ffmpeg?.KillProcess();
			this.ffmpeg = null;
			// Trips are disposed only after the workers have been joined or aborted, so no pass is
			// walking tripList while it is cleared.
			foreach (TripData t in this.tripList)
			{
				t.Dispose();
			}
			this.tripList.Clear();

			GC.Collect();
		}

		public delegate void CreatedProtectThumbnailHandler(MoveProtectInfo sender, EventArgs e);
		public event CreatedProtectThumbnailHandler CreatedProtectThumbnail;

		/// <summary>
		/// Calls each handler separately. Handlers owned by a Control that needs marshalling run
		/// synchronously through Control.Invoke on that control's thread; all others run on the
		/// calling thread via DynamicInvoke. Exceptions from any handler are swallowed, so one
		/// failing subscriber neither stops the rest nor escapes into the worker thread.
		/// </summary>
		protected virtual void OnCreatedProtectThumbnail(MoveProtectInfo sender, EventArgs e)
		{
			if (this.CreatedProtectThumbnail != null)
			{
				foreach (Delegate d in this.CreatedProtectThumbnail.GetInvocationList())
				{
					if (d.Target is Control && ((Control)d.Target).InvokeRequired)
					{
						try
						{
							((Control)d.Target).Invoke(d, new object[] { sender, e });
						}
						catch { }
					}
					else
					{
						try
						{
							d.DynamicInvoke(new object[] { sender, e });
						}
						catch { }
					}
				}
			}
		}

		/// <summary>
		/// このイベント情報がある動画データを返す
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public ChapterData GetEventChapterData(MoveProtectInfo info)
		{
			// The event's chapter is resolved lazily and cached on info by SetEventChapterData.
			// When nothing matches, null is returned and the search runs again on the next call.
			ChapterData rtn = info.EventChapter;
			if (rtn == null)
			{
				this.SetEventChapterData(info);
				rtn = info.EventChapter;
			}

			return rtn;
		}

		/// <summary>
		/// アクティブステータスを変更する
		/// </summary>
		/// <param name="type"></param>
		/// <param name="trip"></param>
		public void SetActiveType(ActiveType type, TripData trip)
		{
			// The type changes even when trip is null. IsActive is rewritten only for a non-null
			// trip, leaving exactly the Equals-matching trip active.
			this.activeType = type;
			if (trip != null)
			{
				foreach (TripData t in this.tripList)
				{
					if (t.Equals(trip))
					{
						t.IsActive = true;
					}
					else
					{
						t.IsActive = false;
					}
				}
			}
		}

		/// <summary>
		/// Returns the event's cached thumbnail path, or null when no chapter holds the event. With
		/// isCreate, it asks ffmpeg for a frame near the event time, and each attempt counts toward
		/// RetryCntThumbnail.
		/// </summary>
		public string GetPathProtectThumbnail(bool isCreate, MoveProtectInfo info)
		{
			ChapterData chp = this.GetEventChapterData(info);
			if (chp == null)
				return null;

			if (string.IsNullOrEmpty(info.PathThumbnail))
			{
				// サムネイル作成
				if (isCreate)
				{
					info.RetryCntThumbnail += 1;

					try
					{
						// 指定した画像の位置に移動する
						int frameTimeSpan = 0;
						// Offset of the event inside its chapter. When it is 0 or negative, the
						// frame time stays 0, which is the start of the clip.
						int eventFrame = this.GetEventFrame(info, chp);
						if (eventFrame > 0)
						{
							// Converts the frame offset into a movie timestamp, then clamps it to
							// the Duration of the movie opened through PlayMovieFilter. If the
							// filter fails, the unclamped value is kept.
							frameTimeSpan = (int)PictureDataUtil.GetMovieTimeStamp(chp.GetPictureData(true), eventFrame);
							try
							{
								using (PlayMovieFilter pmFilter = new PlayMovieFilter(chp, new Control()))
								{
									// 範囲外指定はちょっと戻したい
									frameTimeSpan = Math.Min(frameTimeSpan, pmFilter.Duration);
								}
							}
							catch { }
						}

						// 前回の作成でずれている場合に前に戻す
						frameTimeSpan -= 500 * (info.RetryCntThumbnail - 1);

						// By this point the requested time has been pulled back by 500 for each
						// earlier attempt. On the third attempt (RetryCntThumbnail 3), for
						// example, it is pulled back by 1000, and it can go below zero.
						string thumb = this.ffmpeg.SaveThumbnail(chp.PathMp4, frameTimeSpan, CommonConst.DIR_PATH_THUMB);
						// Checked again after the ffmpeg call. A path stored meanwhile is kept,
						// and the new file is left unused.
						if (info.PathThumbnail == null)
						{
							// File.Exists returns false for a null or empty result, which then
							// counts as a failed attempt.
							if (File.Exists(thumb))
							{
								info.PathThumbnail = thumb;
								this.OnCreatedProtectThumbnail(info, new EventArgs());
							}
							else
							{
								(new Loggers()).Debug(new Exception("サムネイルの生成に失敗しました。(イベント)path=" + chp.PathMp4));
							}
						}
					}
					catch (Exception err)
					{
						// Failures are only logged. The retry counter was already raised, so they
						// still count toward the limit.
						Loggers eLog = new Loggers();
						eLog.Debug(new Exception("サムネイルの生成に失敗しました。(イベント)path=" + chp.PathMp4));
						eLog.Debug(err);
					}
				}
			}
			return info.PathThumbnail;
		}

		/// <summary>
		/// Getting the frame number of event data from protect data
		/// </summary>
		/// <param name="info">Protection information</param>
		/// <param name="chp">Video data this event is included</param>
		/// <returns></returns>
		public int GetEventFrame(MoveProtectInfo info, ChapterData chp)
		{
			// Returns the uint timestamp difference cast to int; for example, event 12000 with
			// chapter 10000 gives 2000. If the event is earlier (9000 against 10000), the
			// unchecked subtraction wraps and the cast yields -1000.
			if (chp == null)
				return 0;

			uint eTs = info.TimeStamp;
			uint cTs = chp.TimeStamp;
			return (int)(eTs - cTs);
		}

		/// <summary>
		/// Get the surrounding difference data of event data
		/// </summary>
		/// <param name="info"></param>
		/// <param name="chpList"></param>
		/// <returns></returns>
		public void GetEventChapter(MoveProtectInfo info, out List<ChapterData> chpList, out int eventSumTimeSpan, out int startSumTimeSpan, out int endSumTimeSpan)
		{
			// Outputs are reset first, so an early return leaves a null list and zero spans.
			chpList = null;
			eventSumTimeSpan = 0;
			startSumTimeSpan = 0;
			endSumTimeSpan = 0;

			ChapterData chp = this.GetEventChapterData(info);
			if (chp == null)
				return;

			int eventFrame = this.GetEventFrame(info, chp);

			// Chapter index of event data
			int eventIndex = chp.Parent.ChapterDataList.IndexOf(chp);
			// Event data number
			int eventOiban = chp.Oiban;

			// 遡る加算秒数
			List<ChapterData> frontChpList = new List<ChapterData>();
			ChapterData befChp = chp;
			ChapterData frontChp = chp.PrevChapterData;
			// Starts as the time before the event inside its own chapter. Each earlier clip added
			// contributes its whole FrameTimeSpan.
			int frontChpSumTimeSpan = eventFrame;
			while (frontChp != null)
			{
				// Earlier clips are added, each in front of the later ones, walking back from
				// clip to clip until the time before the event reaches EVENT_TIME_SPAN_FRONT or
				// the clip numbers stop being consecutive.
				if (frontChpSumTimeSpan >= CommonConst.EVENT_TIME_SPAN_FRONT || !frontChp.IsOibanContinuFront(befChp.Oiban))
				{
					break;
				}
				frontChpList.Insert(0, frontChp);
				frontChpSumTimeSpan += frontChp.FrameTimeSpan;
				befChp = frontChp;
				frontChp = frontChp.PrevChapterData;
			}

			// 進む加算秒数
			List<ChapterData> backChpList = new List<ChapterData>();
			ChapterData befChp2 = chp;
			ChapterData backChp = chp.NextChapterData;
			// Starts as the time left after the event in its chapter; for example, FrameTimeSpan
			// 60000 with eventFrame 20000 gives 40000. Later clips are added until the sum reaches
			// EVENT_TIME_SPAN_BACK or the numbering breaks.
			int backChpSumTimeSpan = befChp2.FrameTimeSpan - eventFrame;
			while (backChp != null)
			{
				if (backChpSumTimeSpan >= CommonConst.EVENT_TIME_SPAN_BACK || !backChp.IsOibanContinuBack(befChp2.Oiban))
				{
					break;
				}
				backChpList.Add(backChp);
				backChpSumTimeSpan += backChp.FrameTimeSpan;
				befChp2 = backChp;
				backChp = backChp.NextChapterData;
			}

			// 取得したChapterData
			chpList = new List<ChapterData>();
			chpList.AddRange(frontChpList);
			chpList.Add(chp);
			chpList.AddRange(backChpList);

			// イベント秒数計算
			eventSumTimeSpan = this.GetEventFrame(info, chpList[0]);
			// 表示する範囲
			startSumTimeSpan = eventSumTimeSpan - CommonConst.EVENT_TIME_SPAN_FRONT;
			startSumTimeSpan = Math.Max(startSumTimeSpan, 0);
			endSumTimeSpan = eventSumTimeSpan + CommonConst.EVENT_TIME_SPAN_BACK;
			endSumTimeSpan = Math.Min(endSumTimeSpan, PictureDataUtil.GetTotalFrameTimeSpan(chpList));
		}

		/// <summary>
		/// 記録・移動管理データ MVREC.VREC
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private bool ReadDataVrec(string path)
		{
			// Reads a 64-byte header, then 80-byte records until a short read. Reading stops at
			// once unless header[0] is 0 or 1. Enabled records are kept. When header[0] is 1, a
			// disabled record carrying IsReadStopFlag ends the scan; otherwise disabled records
			// are skipped. Returns true whenever the file was opened, even if no record was kept.
			if (!File.Exists(path))
				return false;

			bool isRead = false;
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				byte[] header = new byte[64];

				stream.Read(header, 0, header.Length);
				// Records always start at byte 64, whatever the header read returned.
				stream.Seek(64, SeekOrigin.Begin);
				byte[] buf = new byte[80];
				while (true)
				{
					if (stream.Read(buf, 0, buf.Length) < buf.Length)
						break;
					else if (header[0] != 0 && header[0] != 1)
						break;

					VrecMoveManagerInfo info = new VrecMoveManagerInfo(buf);

					if (info.IsInfoEnable)
					{
						this.vrecList.Add(info);
					}
					else if (header[0] == 1 && info.IsReadStopFlag)
					{
						break;
					}
				}
				isRead = true;
			}
			return isRead;
		}

		/// <summary>
		/// 移動保護情報ファイル MVEVINFO.PRCT
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private bool ReadDataPrct(string path)
		{
			if (!File.Exists(path))
				return false;

			bool isRead = false;
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				this.ReadDataPrctData(stream);
				isRead = true;
			}
			return isRead;
		}

		/// <summary>
		/// 移動保護情報ファイル MVEVINFO.PRCT の実際の読み込み
		/// </summary>
		/// <param name="f"></param>
		private void ReadDataPrctData(FileStream f)
		{
			// The layout is a 512-byte header followed by at most 15 slots of 512 bytes. Each slot
			// holds a 96-byte main record and a 96-byte sub record at offset 96; the rest of the
			// slot is not read.
			int topSize = 512;
			int size = 512;
			int max = 15;
			int mainInfoSize = 96;
			int subInfoSize = 96;

			byte[] header = new byte[topSize];
			f.Seek(0, SeekOrigin.Begin);
			f.Read(header, 0, header.Length);

			int rp = topSize;
			long readEnd = topSize + size * max;
			f.Seek(rp, SeekOrigin.Begin);

			byte[] buf = new byte[size];
			byte[] mainInfoBuf = new byte[mainInfoSize];
			byte[] subInfoBuf = new byte[subInfoSize];

			// main_mjpeg + sub_mjpeg 96*15個
			while (true)
			{
				// readEnd is 512 + 512*15 = 8192. After the 15th slot the position is exactly 8192
				// and the slot is processed; after a 16th it is 8704, so reading stops.
				if (f.Read(buf, 0, buf.Length) < buf.Length || f.Position > readEnd || (header[0] != 0 && header[0] != 1))
					break;

				Array.Copy(buf, 0, mainInfoBuf, 0, mainInfoSize);
				MoveProtectInfo mainInfo = new MoveProtectInfo(mainInfoBuf, MoveProtectInfo.CameraType.MAIN);
				Array.Copy(buf, mainInfoSize, subInfoBuf, 0, subInfoSize);
				MoveProtectInfo subInfo = new MoveProtectInfo(subInfoBuf, MoveProtectInfo.CameraType.SUB);

				// Enabled halves are added, main before sub. A slot with both halves disabled is
				// skipped, unless header[0] is 1 and both halves carry the stop flag.
				if (mainInfo.IsInfoEnable && subInfo.IsInfoEnable)
				{
					this.moveProtectList.Add(mainInfo);
					this.moveProtectList.Add(subInfo);
				}
				else if (mainInfo.IsInfoEnable && !subInfo.IsInfoEnable)
				{
					this.moveProtectList.Add(mainInfo);
				}
				else if (!mainInfo.IsInfoEnable && subInfo.IsInfoEnable)
				{
					this.moveProtectList.Add(subInfo);
				}
				else if (header[0] == 1 && mainInfo.IsReadStopFlag && subInfo.IsReadStopFlag)
				{
					break;
				}
			}
		}

		/// <summary>
		/// 映像データを作るスレッド
		/// </summary>
		private void ThreadedPictureData()
		{
			// The thread ends for good once a pass reports nothing left to build. It is not
			// restarted here, even if SetActiveType is called later.
			while (true)
			{
				if (this.isDispose)
					return;
				Thread.Sleep(THREADED_SLEEP_MSEC);	// 生成前に呼ばれるので、ここで一時ウェイト

				if (!this.MakeNextPictureData())
					break;
			}
		}

		/// <summary>
		/// 映像データを1つ作る。作った場合はtrue
		/// </summary>
		/// <returns></returns>
		private bool MakeNextPictureData()
		{
			// アクティブデータかどうか
			switch (this.activeType)
			{
				// In MovieRec, the active trip's chapters come first, then the first chapter of
				// every trip. In EventRec, the chapters holding events come first, in event date
				// order. Either way, every chapter of every trip is tried afterwards.
				case ActiveType.MovieRec:
					foreach (TripData trip in this.tripList)
					{
						if (trip.IsActive)
						{
							foreach (ChapterData chapt in trip.ChapterDataList)
							{
								if (this.MakePictureData(chapt))
								{
									return true;
								}
							}
						}
					}

					foreach (TripData trip in this.tripList)
					{
						if (trip.ChapterDataList.Count > 0)
						{
							ChapterData chp = trip.ChapterDataList.First();
							if (this.MakePictureData(chp))
							{
								return true;
							}
						}
					}
					break;
				case ActiveType.EventRec:
					foreach (MoveProtectInfo info in this.moveProtectList)
					{
						ChapterData chp = this.GetEventChapterData(info);
						// chp is null for events without a matching chapter; MakePictureData
						// ignores it.
						if (this.MakePictureData(chp))
						{
							return true;
						}
					}
					break;
			}

			// 先頭データから順に作ってみる
			foreach (TripData trip in this.tripList)
			{
				foreach (ChapterData chapt in trip.ChapterDataList)
				{
					if (this.MakePictureData(chapt))
					{
						return true;
					}
				}
			}

			// Reached only when every chapter already has data or has hit its retry limit.
			return false;
		}

		/// <summary>
		/// サムネールを作るスレッド
		/// </summary>
		private void ThreadedThumbnail()
		{
			while (true)
			{
				if (this.isDispose)
					return;
				Thread.Sleep(THREADED_SLEEP_MSEC);	// 生成前に呼ばれるので、ここで一時ウェイト

				if (!this.MakeNextThumbnail())
					break;
			}
		}

		/// <summary>
		/// サムネールを1つ作る。作った場合はtrue
		/// </summary>
		/// <returns></returns>
		private bool MakeNextThumbnail()
		{
			// アクティブデータかどうか
			switch (this.activeType)
			{
				// Same priority order as MakeNextPictureData, but thumbnails are made instead.
				case ActiveType.MovieRec:
					foreach (TripData trip in this.tripList)
					{
						if (trip.IsActive)
						{
							foreach (ChapterData chapt in trip.ChapterDataList)
							{
								if (this.MakeThumbnail(chapt))
								{
									return true;
								}
							}
						}
					}

					foreach (TripData trip in this.tripList)
					{
						if (trip.ChapterDataList.Count > 0)
						{
							ChapterData chp = trip.ChapterDataList.First();
							if (this.MakeThumbnail(chp))
							{
								return true;
							}
						}
					}
					break;
				case ActiveType.EventRec:
					foreach (MoveProtectInfo info in this.moveProtectList)
					{
						if (this.MakeThumbnail(info))
						{
							return true;
						}
					}
					break;
			}

			// 先頭データから順に作ってみる
			foreach (TripData trip in this.tripList)
			{
				foreach (ChapterData chapt in trip.ChapterDataList)
				{
					if (this.MakeThumbnail(chapt))
					{
						return true;
					}
				}
			}

			// 先頭データから順に作ってみる
			foreach (MoveProtectInfo info in this.moveProtectList)
			{
				// Events come last in the fallback, so in MovieRec mode their thumbnails wait for
				// every chapter's thumbnail.
				if (this.MakeThumbnail(info))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true when an attempt was made, not when it succeeded. Since every attempt raises
		/// the retry counter, each chapter returns true at most 5 times, which lets the worker loop
		/// finish.
		/// </summary>
		private bool MakePictureData(ChapterData chp)
		{
			bool isCreated = false;
			if (chp != null && chp.RetryCntPictureData < MAX_RETRY_CNT_PICTUREDATA)
			{
				if (chp.GetPictureData(false) == null)
				{
					chp.GetPictureData(true);
					isCreated = true;
				}
			}
			return isCreated;
		}

		/// <summary>
		/// Same pattern for chapter thumbnails, limited by RetryCntThumbnail.
		/// </summary>
		private bool MakeThumbnail(ChapterData chp)
		{
			bool isCreated = false;
			if (chp != null && chp.RetryCntThumbnail < MAX_RETRY_CNT_THUMBNAIL)
			{
				if (string.IsNullOrEmpty(chp.GetPathThumbnail(false)))
				{
					chp.GetPathThumbnail(true);
					isCreated = true;
				}
			}
			return isCreated;
		}

		private bool MakeThumbnail(MoveProtectInfo info)
		{
			bool isCreated = false;
			// Events whose chapter cannot be found are skipped without using up a retry.
			if (this.GetEventChapterData(info) != null && info != null && info.RetryCntThumbnail < MAX_RETRY_CNT_THUMBNAIL)
			{
				if (string.IsNullOrEmpty(this.GetPathProtectThumbnail(false, info)))
				{
					this.GetPathProtectThumbnail(true, info);
					isCreated = true;
				}
			}
			return isCreated;
		}

		/// <summary>
		/// The first trip with the same trip name whose GetChapterData finds a chapter wins. When
		/// none does, EventChapter is left as it was.
		/// </summary>
		private void SetEventChapterData(MoveProtectInfo info)
		{
			// Search by event data timestamp
			ChapterData chp = null;
			foreach (TripData trip in tripList)
			{
				// Same trip name only
				if (trip.EqualsTripName(info))
				{
					ChapterData chp2 = trip.GetChapterData(info);
					if (chp2 != null)
					{
						chp = chp2;
						break;
					}
				}
			}

			if (chp == null)
				return;

			info.EventChapter = chp;
		}
	}

	#region ChapterData 動画を取りまとめたクラス

	/// <summary>
	/// 1本の動画を現すクラス
	/// </summary>
	public class ChapterData : IDisposable
	{
		private TripData parent;
		public TripData Parent { get { return this.parent; } }

		/// <summary>
		/// 移動用ファイルパス(一時ファイルの場合があります)
		/// </summary>
		private string pathMove;
		/// <summary>
		/// Both paths get the same value in this constructor. Picture data is read from pathMove,
		/// and thumbnails and CameraType from pathMp4.
		/// </summary>
		public string PathMove { get { return this.pathMove; } }

		/// <summary>
		/// MP4ファイルパス
		/// </summary>
		private string pathMp4;
		public string PathMp4 { get { return this.pathMp4; } }

		public int Oiban
		{
			get
			{
				// Parsed from the path on every access, not cached.
				return FileUtil.GetOiban(this.pathMp4);
			}
		}

		public ChapterData PrevChapterData
		{
			get
			{
				// Neighbours are found by reference in the parent's list. IndexOf is linear, so
				// each access walks the list.
				if (this.parent.ChapterDataList.First() == this)
					return null;

				int index = this.parent.ChapterDataList.IndexOf(this);
				ChapterData prevChap = this.parent.ChapterDataList[index - 1];
				return prevChap;
			}
		}

		public ChapterData NextChapterData
		{
			get
			{
				if (this.parent.ChapterDataList.Last() == this)
					return null;

				int index = this.parent.ChapterDataList.IndexOf(this);
				ChapterData nextChap = this.parent.ChapterDataList[index + 1];
				return nextChap;
			}
		}

		private VrecMoveManagerInfo vmmInfo;
		public VrecMoveManagerInfo VrecMoveManagerInfo { get { return this.vmmInfo; } }

		private DateTime? startTime;
		/// <summary>
		/// Cached after the first read. The source is the VREC date if a record matched, otherwise
		/// the picture data start time, otherwise DateTime.MaxValue. The fallback is cached too, so
		/// a failed build is not retried here.
		/// </summary>
		public DateTime StartTime
		{
			get
			{
				if (!this.startTime.HasValue)
				{
					VrecMoveManagerInfo info = this.vmmInfo;
					if (info == null)
					{
						// VREC情報がなければ画像情報から取得（画像情報も作れなければ最後に並ぶ）
						PictureData pData = this.GetPictureData(true);
						this.startTime = pData != null ? pData.StartTime : DateTime.MaxValue;
					}
					else
					{
						this.startTime = info.DateTime;
					}
				}

				return this.startTime.Value;
			}
		}

		private uint? timeStamp;
		public uint TimeStamp
		{
			get
			{
				if (!this.timeStamp.HasValue)
				{
					VrecMoveManagerInfo info = this.vmmInfo;
					if (info == null)
					{
						// VREC情報がなければ画像情報から取得
						this.timeStamp = this.GetPictureData(true).Video.GetCameraFrames(0, 0, true).TimeStamp;
					}
					else
					{
						this.timeStamp = info.TimeStamp;
					}
				}

				return this.timeStamp.Value;
			}
		}

		private int? frameTimeSpan;
		public int FrameTimeSpan
		{
			get
			{
				if (!this.frameTimeSpan.HasValue)
				{
					// The timestamp difference is used only when the next chapter's number follows
					// this one (IsOibanContinuBack, with 1 wrapping to 9999) and it has a VREC
					// record. For example, timestamps 10000 and 70000 give 60000.
					if (this.NextChapterData != null && this.NextChapterData.IsOibanContinuBack(this.Oiban) && NextChapterData.vmmInfo != null)
					{
						this.frameTimeSpan = (int)(this.NextChapterData.TimeStamp - this.TimeStamp);
					}
					else
					{
						this.frameTimeSpan = this.GetPictureData(true).GetFrameTimeSpan;
					}
				}

				return this.frameTimeSpan.Value;
			}
		}

		#region 各画像情報取得用

		/// <summary>
		/// 読み込みを行ったかどうか
		/// </summary>
		private PictureData picture = null;

		/// <summary>
		/// サムネイル
		/// </summary>
		private string pathThumbnail = null;

		/// <summary>
		/// 生成を試行した回数、試行しても画像データが作られないファイルがあるので回数でスキップさせる
		/// </summary>
		private int retryCntPictureData = 0;

		public int RetryCntPictureData { get { return this.retryCntPictureData; } }

		private int retryCntThumbnail = 0;

		public int RetryCntThumbnail { get { return this.retryCntThumbnail; } }

		/// <summary>
		/// The camera is SUB when the trip name ends with the sub suffix; otherwise it is MAIN.
		/// </summary>
		public MoveProtectInfo.CameraType CameraType
		{
			get
			{
				MoveProtectInfo.CameraType rtn = MoveProtectInfo.CameraType.MAIN;
				if (FileUtil.GetTripName(this.PathMp4).EndsWith(CommonConst.TRIP_NAME_END_WITH_SUB))
				{
					rtn = MoveProtectInfo.CameraType.SUB;
				}
				return rtn;
			}
		}

		#endregion

		/// <summary>
		/// ffmpeg
		/// </summary>
		private FfmpegUtil ffmpeg = new FfmpegUtil();

		public ChapterData(TripData parent, string path)
		{
			this.parent = parent;

			this.pathMove = path;
			this.pathMp4 = path;

			// vrec情報の生成
			List<VrecMoveManagerInfo> vmmList = parent.Parent.VrecList;
			// The loop does not break, so if several records match, the last one wins. Matching
			// reads parent.TripName, so the parent's trip name must already be set.
			foreach (VrecMoveManagerInfo info in vmmList)
			{
				if (this.EqualsFileName(info))
				{
					this.vmmInfo = info;
				}
			}
		}

		#region Dispose  GC(Garbage Collection)ガベージコレクション

		public void Dispose()
		{
			// Kills any ffmpeg process this chapter started for its thumbnail.
			this.ffmpeg.KillProcess();
			this.ffmpeg = null;
		}

		#endregion

		#region event CreatedPictureData  画像データが生成されたことを知らせる

		/// <summary>
		/// 画像データが生成されたことを知らせる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void CreatedPictureDataHandler(ChapterData sender, EventArgs e);
		/// <summary>
		/// 画像データが生成されたことを知らせる
		/// </summary>
		public event CreatedPictureDataHandler CreatedPictureData;
		/// <summary>
		/// 画像データが生成されたことを知らせる
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnCreatedPictureData(EventArgs e)
		{
			// Unlike CardData's event, DynamicInvoke is not wrapped here. A handler exception
			// reaches GetPictureData's caller after the picture has already been stored.
			if (this.CreatedPictureData != null)
			{
				foreach (Delegate d in this.CreatedPictureData.GetInvocationList())
				{
					if (d.Target is Control && ((Control)d.Target).InvokeRequired)
					{
						try
						{
							((Control)d.Target).Invoke(d, new object[] { this, e });
						}
						catch { }
					}
					else
					{
						d.DynamicInvoke(new object[] { this, e });
					}
				}
			}
		}
		#endregion

		#region event CreatedThumbnail  サムネールが生成されたことを知らせる

		public delegate void CreatedThumbnailHandler(ChapterData sender, EventArgs e);
		public event CreatedThumbnailHandler CreatedThumbnail;
		protected virtual void OnCreatedThumbnail(EventArgs e)
		{
			if (this.CreatedThumbnail != null)
			{
				foreach (Delegate d in this.CreatedThumbnail.GetInvocationList())
				{
					if (d.Target is Control && ((Control)d.Target).InvokeRequired)
					{
						try
						{
							((Control)d.Target).Invoke(d, new object[] { this, e });
						}
						catch { }
					}
					else
					{
						d.DynamicInvoke(new object[] { this, e });
					}
				}
			}
		}

		#endregion

		#region Getter

		/// <summary>
		/// Returns the cached data. With isCreate false it never builds, so it can return null.
		/// Each build attempt raises the retry counter whether or not it succeeds, and failures are
		/// only logged.
		/// </summary>
		public PictureData GetPictureData(bool isCreate)
		{
			if (this.picture == null)
			{
				// データ生成
				if (isCreate)
				{
					this.retryCntPictureData += 1;

					PictureData pData = null;
					try
					{
						pData = new PictureData(this.pathMove, DataLibrary.Pictures.Types.RecType.SPI_MOVIE, (new SettingInfo()).FileInfoData);
					}
					catch (Exception err)
					{
						(new Loggers()).Debug(err);
					}

					// Stored only if still empty after the possibly long build; otherwise the new
					// data is discarded and no event is raised.
					if (this.picture == null)
					{
						if (pData != null)
						{
							this.picture = pData;
							this.OnCreatedPictureData(new EventArgs());
						}
						else
						{
							(new Loggers()).Debug(new Exception("画像データの生成に失敗しました。path=" + this.pathMove));
						}
					}
				}
			}
			return this.picture;
		}

		public string GetPathThumbnail(bool isCreate)
		{
			if (string.IsNullOrEmpty(this.pathThumbnail))
			{
				// サムネイル作成
				if (isCreate)
				{
					this.retryCntThumbnail += 1;

					string thumb = null;
					try
					{
						// Thumbnails of plain chapters are taken at time 0, the start of the
						// movie.
						thumb = this.ffmpeg.SaveThumbnail(this.pathMp4, 0, CommonConst.DIR_PATH_THUMB);
					}
					catch (Exception err)
					{
						(new Loggers()).Debug(err);
					}

					if (this.pathThumbnail == null)
					{
						if (File.Exists(thumb))
						{
							// For cut videos, a 10-pixel black band is painted along the bottom,
							// and the result is saved as a separate _edit.jpeg next to the frame.
							// 画像情報が作れなければ切り出し動画とは見ない
							if (GetPictureData(true)?.Video.IsCutVideo == true)
							{
								// Bitmap keeps its source file open until disposed, so the edited
								// image is saved under a new name rather than over the frame.
								using (var bitmap = new System.Drawing.Bitmap(thumb))
								{
									using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
									{
										System.Drawing.Brush blackBrush = System.Drawing.Brushes.Black;
										graphics.FillRectangle(blackBrush, 0, bitmap.Height - 10, bitmap.Width, 10); // x,y,width,height
									}
									// For example, thumb\x.jpg becomes thumb\x_edit.jpeg, and that
									// path is what gets cached.
									thumb = Path.GetDirectoryName(thumb)
										+ @"\"
										+ Path.GetFileNameWithoutExtension(thumb)
										+ "_edit.jpeg";
									bitmap.Save(thumb, System.Drawing.Imaging.ImageFormat.Jpeg);
								}
							}

							this.pathThumbnail = thumb;
							this.OnCreatedThumbnail(new EventArgs());
						}
						else
						{
							(new Loggers()).Debug(new Exception("サムネイルの生成に失敗しました。path=" + this.pathMp4));
						}
					}
				}
			}

			return this.pathThumbnail;
		}

		#endregion

		/// <summary>
		/// ファイル名から比較
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public bool EqualsFileName(VrecMoveManagerInfo info)
		{
			// A chapter matches when the suffixed trip name equals the parent's trip name and the
			// numbers are equal. PictureChannel 1 appends the main suffix, 2 the sub suffix, and
			// any other value leaves the name bare.
			bool result = false;

			// root$_000.MP4
			string tripName = FileUtil.GetTripName(info.FileName);

			// 画像録画チャンネル
			// 1: 0x01:メインカメラ
			// 2: 0x02:サブカメラ
			if (info.PictureChannel == 1)
			{
				tripName += CommonConst.TRIP_NAME_END_WITH_MAIN;
			}
			else if (info.PictureChannel == 2)
			{
				tripName += CommonConst.TRIP_NAME_END_WITH_SUB;
			}
			int oiban = FileUtil.GetOiban(info.FileName);
			if (tripName == this.parent.TripName && oiban == this.Oiban)
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// ファイル名から比較
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public bool EqualsFileName(MoveProtectInfo info)
		{
			// Same match as the VREC overload, but the suffix is chosen by CamType instead of the
			// channel number.
			bool result = false;

			// root$_000.MP4
			string tripName = FileUtil.GetTripName(info.FileName);
			if (info.CamType == MoveProtectInfo.CameraType.MAIN)
			{
				tripName += CommonConst.TRIP_NAME_END_WITH_MAIN;
			}
			else if (info.CamType == MoveProtectInfo.CameraType.SUB)
			{
				tripName += CommonConst.TRIP_NAME_END_WITH_SUB;
			}

			int oiban = FileUtil.GetOiban(info.FileName);
			if (tripName == this.parent.TripName && oiban == this.Oiban)
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// True when oiban is one past this chapter's number, wrapping 9999 to 1. For example, this
		/// 9999 with oiban 1 gives true.
		/// </summary>
		public bool IsOibanContinuFront(int oiban)
		{
			bool isContinu = false;
			int val = this.Oiban + 1;
			if (val > 9999)
			{
				val = 1;
			}
			if (oiban == val)
			{
				isContinu = true;
			}
			return isContinu;
		}

		/// <summary>
		/// True when oiban is one before this chapter's number, wrapping 1 to 9999. For example,
		/// this 1 with oiban 9999 gives true.
		/// </summary>
		public bool IsOibanContinuBack(int oiban)
		{
			bool isContinu = false;
			int val = this.Oiban - 1;
			if (val < 1)
			{
				val = 9999;
			}
			if (oiban == val)
			{
				isContinu = true;
			}
			return isContinu;
		}

	}
	#endregion
}
