/*
 * Builds a remoting URL for a marshal-by-reference object. When an ObjRef is found, it joins the
 * first URI of its first ChannelDataStore to the object URI; otherwise it returns the object's
 * registered URI. Returns null if no ChannelDataStore is present.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;

namespace melretix.Remoting {
	public sealed class Helper {
		private Helper() { }

		public static string GetURLForObject(MarshalByRefObject obj) {
			ObjRef objref = RemotingServices.GetObjRefForProxy(obj);
			
			if(objref != null) {
				foreach(object data in objref.ChannelInfo.ChannelData) {
					ChannelDataStore store = data as ChannelDataStore;
					if(store != null) {
						return store.ChannelUris[0] + objref.URI;
					}
				}
			}
			else {
				string uri = RemotingServices.GetObjectUri(obj);
				return uri;
			}

			return null;
		}
	}
}
