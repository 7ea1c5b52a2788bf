/*
 * Internal contract for ad settings: test devices, URL prefix, child-directed flag and a bidder
 * token getter.
 */
using UnityEngine;

namespace AudienceNetwork
{
	internal interface IAdSettingsBridge
	{
		void addTestDevice(string deviceID);

		void setUrlPrefix(string urlPrefix);

		void setIsChildDirected(bool childDirected);

		string getBidderToken();
	}
}
