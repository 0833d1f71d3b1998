/*
 * Keeps the running Aqulina folder and an Aqulina folder on a removable drive in step by copying
 * newer files one way and deleting extras at the target. Start checks the drives already present,
 * then listens for Drive.Inserted so that each insertion runs DriveOnInserted; Stop removes that
 * handler. MirroringFromPC and MirroringFromRemovableDisk do the same on demand, one for each
 * direction. Every path finds the folder with GetAqulinaDirectory and compares sorted element
 * lists to decide whether anything changed. It then calls the recursive Mirroring, which reports
 * through a ProgressForm and uses DeleteNotExistFiles. All work runs inside AsynchronousProcessor
 * actions, and failures are either shown through Manager.ShowExceptionMessage or ignored.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Velvotec.Libraries.IO;
using Velvotec.Libraries.Threading;
using Velvotec.Libraries.UI;

using Directory = Velvotec.Libraries.IO.Directory;

namespace Velvotec.Applications.Aqulina.Core
{
	public class MirroringManager
	{
		private Button _rebootButton;
		private Button RebootButton{ get {
			if( _rebootButton == null ) {
				_rebootButton = new Button();
				_rebootButton.Text = "&Reboot";
				_rebootButton.Click += ( sender, e ) => Manager.ReBoot();
			}
			return _rebootButton;
		} }
		
		/// <summary>
		/// Runs in the background. If the running copy is not on a removable drive, it offers at
		/// most one mirror for a drive already present, then begins watching for insertions.
		/// </summary>
		public                  void   Start() {
			new AsynchronousProcessor {
				Action = ( anArgument ) => {
					if( Manager.CurrentDirectory.Drive.DriveType == DriveType.Removable ) {
						return; // リムーバブルディスクから実行した場合は処理しない
					}
					
					var drives = Drive.RemovableDrives;
					if( drives.HasItem ) {
						foreach( var drive in drives ) {
							// IsReady is tested first because reading TotalSize on a drive that is
							// not ready throws. The size test uses whole gigabytes rounded down:
							// 16,000,000,000 bytes gives 14, so the drive passes when the setting
							// is 15 or more. A drive holding the running folder is skipped.
							if( drive.IsReady                                           &&
							    drive.TotalSize/1024/1024/1024 < Manager.Settings.MirroringRemovableDriveGigabyte &&
							    !Manager.CurrentDirectory.FullName.StartsWith( drive.Name ) &&
							    GetAqulinaDirectory( drive ) != null
							) {
								// Only the first qualifying drive is handled, and it goes through
								// the same handler that insertion events use for comparing and
								// copying.
								DriveOnInserted( this, new DriveEventArgs( drive ) );
								break;
							}
						}
					}
					
					// Scanning starts only after the initial pass. If starting the scan throws,
					// the exception is swallowed and no insertion handler is attached.
					try {
						Drive.StartScanForEvent();
						Drive.Inserted += DriveOnInserted;
					} catch {
					}
				}
			}.Start();
		}
		/// <summary>
		/// Detaches the handler before stopping the scan; errors are ignored.
		/// </summary>
		public                  void   Stop() {
			try {
				Drive.Inserted -= DriveOnInserted;
				Drive.StopScanForEvent();
			} catch {
			}
		}
		private                 void   DriveOnInserted( object sender, DriveEventArgs driveEventArgs ) {
			// The master switch is read on the event thread before any background work starts; the
			// USB-specific switch is read later, inside the action.
			if( !Manager.Settings.EnabledMirroring ) {
				return;
			}
			
			new AsynchronousProcessor {
				Action =
					( anArgument ) => {
						if( !Manager.Settings.EnabledMirroringToUSBMemory ||
						    Manager.CurrentDirectory.Drive.DriveType == DriveType.Removable
						) {
							return; // リムーバブルディスクから実行した場合は処理しない
						}
						
						// A drive with no aqulina.exe anywhere on it yields null and ends the
						// handler.
						var removableAqulinaDirectory = GetAqulinaDirectory( driveEventArgs.DriveInfo );
						if( removableAqulinaDirectory == null ) {
							return;
						}
					
						// Skips when either folder path is a prefix of the other, so a folder is
						// never mirrored into itself or into its own parent. For example, folders
						// at E:\Apps and E:\Apps\Aqulina stop here.
						if( removableAqulinaDirectory.FullName.StartsWith( Manager.CurrentDirectory.FullName ) ||
							Manager.CurrentDirectory.FullName.StartsWith( removableAqulinaDirectory.FullName )
						) {
							return;
						}
					
						// Both lists are sorted by full path, and all entries in one list share
						// the same root prefix. When both trees hold the same names, index i
						// therefore pairs the same relative entry on each side.
						var removableAllSubElements = removableAqulinaDirectory.AllSubElements;
						removableAllSubElements.Sort( delegate( IFileSystemElement first, IFileSystemElement second ) { return StringComparer.CurrentCulture.Compare( first.FullName , second.FullName ); } );
						var aqulinaDirectoryAllSubElements = Manager.CurrentDirectory.AllSubElements;
						aqulinaDirectoryAllSubElements.Sort( delegate( IFileSystemElement first, IFileSystemElement second ) { return StringComparer.CurrentCulture.Compare( first.FullName , second.FullName ); } );
						var hasUpdateFile = false;
						// A different element count counts as a change. Otherwise only files are
						// compared, and a change is found when a removable copy is older than the
						// running copy; a newer removable file alone does not trigger mirroring.
						if( removableAllSubElements.Count != aqulinaDirectoryAllSubElements.Count ) {
							hasUpdateFile = true;
						} else {
							for( var i = 0 ; i < aqulinaDirectoryAllSubElements.Count ; i++ ) {
								if( aqulinaDirectoryAllSubElements[i].GetType() != typeof(Directory) &&
								    removableAllSubElements[i].LastWriteTime      < aqulinaDirectoryAllSubElements[i].LastWriteTime
								) {
									hasUpdateFile = true;
									break;
								}
							}
						}
						
						if( !hasUpdateFile ) {
							return;
						}
						
						// With the dialog enabled, Cancel aborts. OK while the Shift key is
						// toggled also turns the setting off, so the dialog is not shown on later
						// runs.
						if( Manager.Settings.EnabledShowDialogForMirroring ) {
							var result = MessageBox.Show( "PC または USB メモリの Aqulina に変更がありました。" + Environment.NewLine +
							              "実行中の Aqulina から USBメモリ (" + removableAqulinaDirectory + ") の Aqulina へデータをミラーリングしてもよろしいですか？" + Environment.NewLine + Environment.NewLine +
							              "Shiftキーを押しながら OK を押すとこのダイアログは表示されなくなります。",
							              "確認",
							              MessageBoxButtons.OKCancel );
							
							if( result == DialogResult.Cancel ) {
								return;
							}
							if( Velvotec.Libraries.UI.Devices.Keyboard.IsToggledShiftKey ) {
								Manager.Settings.EnabledShowDialogForMirroring = false;
							}
						}
						
						// The bar's total is the number of files in the running folder. The cancel
						// button is hidden because Mirroring takes no cancellation.
						var form = new ProgressForm();
						form.CancelButton.Visible = false;
						form.Initialize( "データをミラーリングしています...", Manager.CurrentDirectory.AllSubFiles.Count );
						form.Message = "";
						form.Show();
						Mirroring( Manager.CurrentDirectory, removableAqulinaDirectory, form );
						form.Close();
						
						// The completion popup closes itself after 5000 ms.
						PopupForm popupForm = new PopupForm();
						popupForm.EnabledAutoClose      = true;
						popupForm.AutoCloseMillisecond  = 5000;
						popupForm.Initialze( Manager.Resources.Aqulina48X48SizeBitmap,
						                     "Aqulina",
						                     "実行中の Aqulina から USB メモリ( " + removableAqulinaDirectory + " )の Aqulina へミラーリングが完了しました" );
						popupForm.ShowDialog();
					}
			}.Start();
		}
		/// <summary>
		/// Manual mirror from the running copy to every qualifying removable drive, followed by one
		/// popup that sums up the outcome.
		/// </summary>
		public                  void   MirroringFromPC() {
			new AsynchronousProcessor {
				Action = ( anArgument ) => {
					if( Manager.CurrentDirectory.Drive.DriveType == DriveType.Removable ) {
						MessageBox.Show( "リムーバブルディスクからリムーバブルディスクへミラーリングすることは出来ません。" ,
						                 "確認",
						                 MessageBoxButtons.OK );
						return;
					}
					
					// リムーバブルに Aqulina ディレクトリがあるか
					var existAqulinaDirectory = false;
					var existUpdateFile = false;
					var removableName = "";
					// Every removable drive is tried, and unlike Start the loop does not stop at
					// the first match. Several drives can be updated, and removableName ends as
					// the last folder found.
					foreach( var drive in Drive.RemovableDrives ) {
						Directory removableAqulinaDirectory = null;
						if( drive.IsReady && drive.TotalSize/1024/1024/1024 < Manager.Settings.MirroringRemovableDriveGigabyte ) {
							removableAqulinaDirectory = GetAqulinaDirectory( drive );
						}
						if( removableAqulinaDirectory != null ) {
							existAqulinaDirectory = true;
							removableName = removableAqulinaDirectory;
							if( !removableAqulinaDirectory.FullName.StartsWith( Manager.CurrentDirectory.FullName ) &&
							    !Manager.CurrentDirectory.FullName.StartsWith( removableAqulinaDirectory.FullName )
							) {
								var removableAllSubElements = removableAqulinaDirectory.AllSubElements;
								removableAllSubElements.Sort( delegate( IFileSystemElement first, IFileSystemElement second ) { return StringComparer.CurrentCulture.Compare( first.FullName , second.FullName ); } );
								var aqulinaDirectoryAllSubElements = Manager.CurrentDirectory.AllSubElements;
								aqulinaDirectoryAllSubElements.Sort( delegate( IFileSystemElement first, IFileSystemElement second ) { return StringComparer.CurrentCulture.Compare( first.FullName , second.FullName ); } );
								var hasUpdateFile = false;
								if( removableAllSubElements.Count != aqulinaDirectoryAllSubElements.Count ) {
									hasUpdateFile = true;
								} else {
									for( var i = 0 ; i < aqulinaDirectoryAllSubElements.Count ; i++ ) {
										if( aqulinaDirectoryAllSubElements[i].GetType() != typeof(Directory) &&
										    removableAllSubElements[i].LastWriteTime      < aqulinaDirectoryAllSubElements[i].LastWriteTime
										) {
											hasUpdateFile = true;
											break;
										}
									}
								}
								if( hasUpdateFile ) {
									existUpdateFile = true;
									// ミラーリング
									var form = new ProgressForm();
									form.CancelButton.Visible = false;
									form.Initialize( "データをミラーリングしています...", Manager.CurrentDirectory.AllSubFiles.Count );
									form.Message = "";
									form.Show();
									Mirroring( Manager.CurrentDirectory, removableAqulinaDirectory, form );
									form.Close();
								}
							}
						}
					}
					PopupForm popupForm = new PopupForm();
					popupForm.EnabledAutoClose      = true;
					popupForm.AutoCloseMillisecond  = 5000;
					// The popup message is chosen in this order: no removable drive, no Aqulina
					// folder, no changes, otherwise success.
					if( Drive.RemovableDrives.IsEmpty ) {
						popupForm.Initialze( Manager.Resources.Aqulina48X48SizeBitmap,
						                     "Aqulina",
						                     "リムーバブルディスクが見つからないため、ミラーリングは行いませんでした。" );
					} else if( !existAqulinaDirectory ) {
						popupForm.Initialze( Manager.Resources.Aqulina48X48SizeBitmap,
						                     "Aqulina",
						                     "リムーバブルディスクに Aqulina は見つかりませんでした。" );
					} else if( !existUpdateFile ) {
						popupForm.Initialze( Manager.Resources.Aqulina48X48SizeBitmap,
						                     "Aqulina",
						                     "PC とリムーバブルディスクの Aqulina に変更はありませんでした。" );
					} else {
						popupForm.Initialze( Manager.Resources.Aqulina48X48SizeBitmap,
						                     "Aqulina",
						                     "USBメモリ ( " + removableName + " ) の Aqulina を更新しました。" );
					}
					popupForm.ShowDialog();
				}
			}.Start();
		}
		/// <summary>
		/// Same flow as MirroringFromPC with the direction reversed: the removable folder is the
		/// source and the running folder is the target.
		/// </summary>
		public                  void   MirroringFromRemovableDisk() {
			new AsynchronousProcessor {
				Action = ( anArgument ) => {
					if( Manager.CurrentDirectory.Drive.DriveType == DriveType.Removable ) {
						MessageBox.Show( "リムーバブルディスクからリムーバブルディスクへミラーリングすることは出来ません。" ,
						                 "確認",
						                 MessageBoxButtons.OK );
						return;
					}
					
					// リムーバブルから Aqulina ディレクトリを探す
					var existAqulinaDirectory = false;
					var existUpdateFile = false;
					var removableName = "";
					foreach( var drive in Drive.RemovableDrives ) {
						Directory removableAqulinaDirectory = null;
						if( drive.IsReady && drive.TotalSize/1024/1024/1024 < Manager.Settings.MirroringRemovableDriveGigabyte ) {
							removableAqulinaDirectory = GetAqulinaDirectory( drive );
						}
						if( removableAqulinaDirectory != null ) {
							existAqulinaDirectory = true;
							removableName = removableAqulinaDirectory;
							if( !removableAqulinaDirectory.FullName.StartsWith( Manager.CurrentDirectory.FullName ) &&
							    !Manager.CurrentDirectory.FullName.StartsWith( removableAqulinaDirectory.FullName )
							) {
								var removableAllSubElements = removableAqulinaDirectory.AllSubElements;
								removableAllSubElements.Sort( delegate( IFileSystemElement first, IFileSystemElement second ) { return StringComparer.CurrentCulture.Compare( first.FullName , second.FullName ); } );
								var aqulinaDirectoryAllSubElements = Manager.CurrentDirectory.AllSubElements;
								aqulinaDirectoryAllSubElements.Sort( delegate( IFileSystemElement first, IFileSystemElement second ) { return StringComparer.CurrentCulture.Compare( first.FullName , second.FullName ); } );
								var hasUpdateFile = false;
								if( removableAllSubElements.Count != aqulinaDirectoryAllSubElements.Count ) {
									hasUpdateFile = true;
								} else {
									for( var i = 0 ; i < aqulinaDirectoryAllSubElements.Count ; i++ ) {
										// Reversed test: a change is found when a running-copy
										// file is older than its removable counterpart.
										if( aqulinaDirectoryAllSubElements[i].GetType() != typeof(Directory) &&
										    aqulinaDirectoryAllSubElements[i].LastWriteTime < removableAllSubElements[i].LastWriteTime
										) {
											hasUpdateFile = true;
											break;
										}
									}
								}
								if( hasUpdateFile ) {
									existUpdateFile = true;
									// ミラーリング
									var form = new ProgressForm();
									form.CancelButton.Visible = false;
									form.Initialize( "データをミラーリングしています...", Manager.CurrentDirectory.AllSubFiles.Count );
									form.Message = "";
									form.Show();
									// With more than one qualifying drive, each is mirrored into
									// the running folder in turn.
									Mirroring( removableAqulinaDirectory, Manager.CurrentDirectory, form );
									form.Close();
								}
							}
						}
					}
					PopupForm popupForm = new PopupForm();
					popupForm.EnabledAutoClose      = true;
					popupForm.AutoCloseMillisecond  = 5000;
					if( Drive.RemovableDrives.IsEmpty ) {
						popupForm.Initialze( Manager.Resources.Aqulina48X48SizeBitmap,
						                     "Aqulina",
						                     "リムーバブルディスクが見つからないため、ミラーリングは行いませんでした。" );
					} else if( !existAqulinaDirectory ) {
						popupForm.Initialze( Manager.Resources.Aqulina48X48SizeBitmap,
						                     "Aqulina",
						                     "リムーバブルディスクに Aqulina は見つかりませんでした。" );
					} else if( !existUpdateFile ) {
						popupForm.Initialze( Manager.Resources.Aqulina48X48SizeBitmap,
						                     "Aqulina",
						                     "PC とリムーバブルディスクの Aqulina に変更はありませんでした。" );
					} else {
						popupForm.AutoCloseMillisecond  = 5000;
						popupForm.Initialze( Manager.Resources.Aqulina48X48SizeBitmap,
						                     "Aqulina",
						                     "リムーバブルディスク ( " + removableName + " ) から実行中の Aqulina のデータを更新しました。" + Environment.NewLine +
						                     "データを反映させるには再起動する必要があります。" );
					}
					popupForm.ShowDialog();
				}
			}.Start();
		}
		/// <summary>
		/// Copies one directory level from source to target, then recurses into each source
		/// subdirectory. The progress counter advances once per source file, once per deletion
		/// attempt on a target file and once per caught failure, so it can exceed the initialized
		/// file count.
		/// </summary>
		public                  void   Mirroring( Directory aSourceDirectory, string aTargetDirectoryPath, ProgressForm aForm )
		{
			try {
				// A newly created target takes the source's attributes and, when possible, its
				// last write time; an existing target keeps its own.
				if( !System.IO.Directory.Exists( aTargetDirectoryPath ) ) {
					System.IO.Directory.CreateDirectory( aTargetDirectoryPath );
					System.IO.File.SetAttributes( aTargetDirectoryPath, System.IO.File.GetAttributes( aSourceDirectory.FullName ) );
					try {
						System.IO.Directory.SetLastWriteTime( aTargetDirectoryPath, aSourceDirectory.LastWriteTime );
					} catch {
					}
				}
				// The trailing separator lets file and subdirectory names be appended directly
				// below.
				if( aTargetDirectoryPath[ aTargetDirectoryPath.Length - 1 ] != Path.DirectorySeparatorChar ) {
					aTargetDirectoryPath = aTargetDirectoryPath + Path.DirectorySeparatorChar;
				}
				
				// ファイルを Copy/CopyOverWrite
				// The first copy that fails is reported once, after the folder's other files are tried.
				Exception copyFailure = null;
				foreach( var file in aSourceDirectory.SubFiles ) {
					try {
						
						var destFile = new Velvotec.Libraries.IO.File( aTargetDirectoryPath + file.Name );
						// A file is copied when it is missing at the target or the target is
						// older. A source written at 10:00 replaces a target from 09:00, but a
						// target from 11:00 is kept.
						if( destFile.IsNotExists() ) {
							
							aForm.Message = destFile + " をリムーバブルディスクへコピーしました。";
							file.CopyTo( destFile.ParentDirectory, true );
							
						} else if( destFile.LastWriteTime < file.LastWriteTime ) {
							
							aForm.Message = destFile + " を更新しました。";
							file.CopyTo( destFile.ParentDirectory, true );
							
						} else {
							
							aForm.Message = destFile + " に変更はありませんでした。";
							
						}
						
						aForm.IncrementCounter();
						
					} catch( Exception exception ) {
						aForm.IncrementCounter();
						copyFailure = copyFailure ?? exception;
					}
				}
				if( copyFailure != null ) {
					Manager.ShowExceptionMessage( copyFailure );
				}
				
				// コピー先には存在するがコピー元には存在しないファイルとディレクトリを削除
				DeleteNotExistFiles( aSourceDirectory.FullName, aTargetDirectoryPath, aForm );
				
				// ディレクトリを Copy/CopyOverWrite ( 再起で中のファイルを同期 )
				foreach( var subDirectory in aSourceDirectory.SubDirectories ) {
					// Extra entries were already removed above, so this step only copies; a
					// missing subdirectory is created by the recursive call.
					Mirroring( subDirectory, aTargetDirectoryPath + subDirectory.Name, aForm );
				}
			} catch( Exception exception ) {
				// Any other failure ends this level and its recursion after one counter step and a
				// message.
				aForm.IncrementCounter();
				Manager.ShowExceptionMessage( exception );
			}
		}
		/// <summary>
		/// Removes target entries whose names have no match in the source folder. Files and
		/// directories are checked separately, by name only, so a target file is deleted even when
		/// the source has a directory of the same name.
		/// </summary>
		private                 void   DeleteNotExistFiles( string sourceDirName, string destDirName , ProgressForm aForm )
		{
			try {
				if( sourceDirName[ sourceDirName.Length - 1 ] != Path.DirectorySeparatorChar ) {
					sourceDirName = sourceDirName + Path.DirectorySeparatorChar;
				}
				var destFiles = System.IO.Directory.GetFiles( destDirName );
				foreach( var file in destFiles ) {
					if( !System.IO.File.Exists( sourceDirName + Path.GetFileName( file ) ) ) {
						try {
							// Each deletion attempt advances the counter, whether it succeeds or
							// fails.
							System.IO.File.Delete( file );
							aForm.IncrementCounter();
							aForm.Message = file + " を削除しました。";
						} catch( Exception ) {
							aForm.IncrementCounter();
						}
					}
				}
				var destDirectories = System.IO.Directory.GetDirectories( destDirName );
				foreach( var directory in destDirectories ) {
					if( !System.IO.Directory.Exists( sourceDirName + Path.GetFileName( directory ) ) ) {
						try {
							// Extra directories are removed with all their contents, without
							// advancing the counter, and failures are ignored.
							System.IO.Directory.Delete( directory, true );
						} catch( Exception ) {
						}
					}
				}
			} catch( Exception ) {
				aForm.IncrementCounter();
			}
		}
		
		#region --- Common ---
		
		/// <summary>
		/// Searches every file under the drive root for aqulina.exe, ignoring case, and returns the
		/// folder of the first match. It falls back to the root when that file has no parent and
		/// returns null when there is no match.
		/// </summary>
		private static          Directory GetAqulinaDirectory( DriveInfo aDrive ) {
			var removableDirectory = new Directory( aDrive.Name );
			foreach( var file in removableDirectory.AllSubFiles ) {
				if( file.Name.ToLower() == "aqulina.exe" ) {
					return file.ParentDirectory == null ? new Directory( aDrive.Name ) : file.ParentDirectory;
				}
			}
			return null;
		}
		
		#endregion
	}
}
