// Stand-in for the maker's library (Velvotec.Libraries.Data): a storable dictionary type (only named by an unused field).
using System.Collections.Generic;

namespace Velvotec.Libraries.Data {
	public class StoragebleDictionary<T> : Dictionary<string, T> {
	}
}
