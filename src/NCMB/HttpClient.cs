/*
 * Callback shapes for HTTP results: a status code, a body as bytes or as a string, and any
 * exception.
 */
using NCMB;
using NCMB.Internal;

namespace NCMB
{
	internal delegate void HttpClientFileDataCallback (int statusCode, byte[] responseData,NCMBException e);
	internal delegate void HttpClientCallback (int statusCode, string responseData,NCMBException e);
}
