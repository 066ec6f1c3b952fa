/*
 * Callback contract that receives integer results of storage-write and coarse-location permission
 * requests.
 */
namespace AppodealAds.Unity.Common
{
	public interface IPermissionGrantedListener
	{
		void writeExternalStorageResponse (int result);

		void accessCoarseLocationResponse (int result);
	}
}
