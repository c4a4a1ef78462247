// Stand-in for the NCMB (NIFTY Cloud mobile backend) SDK's NCMB.NCMBException: type only, for the SDK's callback delegates in src/NCMB.
using System;

namespace NCMB {
	public class NCMBException : Exception {
	}
}
