/*
 * Describes a place lookup by phone number, holding the requested fields, the number and a
 * location bias, with an optional result culture handed to the PlaceRequest base. Each accessor,
 * Validate and ToJson pass a numeric id, the instance and null or a one-element argument array to
 * rusmy.qsmdf, then cast its result to the member's type.
 */
using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.GeoData;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Calvobex.GoogleMap.Places
{
	public class FindPlaceFromPhoneNumberRequest : PlaceRequest
	{
		private List<string> jeuhr;
		private string jeuhs;
		private object jeuht;

		public List<string> Fields
		{
			get
			{
				// The accessor's own MethodBase, resolved against GetType(), goes along with the
				// id. A null result casts to null, and a result that is not a list throws
				// InvalidCastException.
				return (List<string>) rusmy.qsmdf(2064641,
					MethodBase.GetMethodFromHandle(MethodBase.
					GetCurrentMethod().MethodHandle,
					GetType().TypeHandle),
					this, null);
			}
			set
			{
				object[] args = new object[1] { value };
				rusmy.qsmdf(2064673,
					MethodBase.GetMethodFromHandle(MethodBase.
					GetCurrentMethod().MethodHandle,
					GetType().TypeHandle), this, args);
			}
		}

		public string PhoneNumber
		{
			get
			{
				return (string) rusmy.qsmdf(2089514, null, this, null);
			}
			set
			{
				object[] args = new object[1] { value };
				rusmy.qsmdf(2089653, null, this, args);
			}
		}

		public object LocationBias
		{
			get
			{
				return rusmy.qsmdf(2090331, null, this, null);
			}
			set
			{
				object[] args = new object[1] { value };
				rusmy.qsmdf(2090656, null, this, args);
			}
		}

		public FindPlaceFromPhoneNumberRequest(
			List<string> fields, string phoneNumber,
			object locationBias, ECultureType? preferredCultureInResults = null)
			: base(preferredCultureInResults)
		{
			// Runs after the base constructor. Each value is stored through its setter, so
			// construction takes the same path as later writes.
			this.Fields = fields;
			this.PhoneNumber = phoneNumber;
			this.LocationBias = locationBias;

			return;
		}

		public override void Validate()
		{
			rusmy.qsmdf(2090625, null, this, null);
		}

		internal override string ToJson(uint level)
		{
			object[] args = new object[1] { level };
			return (string) rusmy.qsmdf(2090501,
				MethodBase.GetMethodFromHandle(MethodBase.
				GetCurrentMethod().MethodHandle,
				GetType().TypeHandle), this, args);
		}
	}
}
