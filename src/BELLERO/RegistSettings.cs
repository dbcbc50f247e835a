/*
 * Persisted registration data, stored as Regist.config in the application data folder through the
 * generic save and load in BaseSettings. Errors from either are shown in a FormError dialog over
 * the owner window instead of propagating.
 */
using System;
using System.Windows.Forms;

namespace BELLERO
{
	public class RegistSettings : BaseSettings
	{
		#region field
		public string password;
		/// <summary>
		/// A fixed notice serialized alongside the password. SetValues does not copy it.
		/// </summary>
		public string comment = "You must not distribute this file !!";
		#endregion
		#region util
		public void SetValues( RegistSettings x )
		{
			password = x.password;
		}
		#endregion
		#region IBaseSettings
		public override string _Filename { get { return "Regist.config"; } }
		public override string _Folder { get { return AppInfo.DataPath; } }
		/// <summary>
		/// The cast throws InvalidCastException for any other BaseSettings type.
		/// </summary>
		public override void SetValues( BaseSettings x ) { SetValues( (RegistSettings)x ); }
		#endregion
		#region method
		public void SaveSettings( IWin32Window owner )
		{
			try
			{
				SaveSettings<RegistSettings>( this );
			}
			catch ( Exception e )
			{
				FormError f = new FormError();
				f.ShowDialog( owner, "", e );
			}
		}
		public bool LoadSettings( IWin32Window owner )
		{
			try
			{
				return LoadSettings<RegistSettings>( this );
			}
			catch ( Exception e )
			{
				FormError f = new FormError();
				f.ShowDialog( owner, "", e );
				return false;
			}
		}
		#endregion
	}
}
