/*
 * Describes a details lookup for one place id, holding the id, the requested fields and a region,
 * with an optional result culture for the PlaceRequest base. Property reads and writes, Validate
 * and ToJson all call rusmy.qsmdf with a member-specific numeric id and this instance, so no
 * member here computes anything itself.
 */
using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.GeoData;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Calvobex.GoogleMap.Places
{
	public class PlaceDetailsRequest : PlaceRequest
	{
		private string jeuhv;
		private List<string> jeuhr;
		private string jeuhw;

		public string PlaceId
		{
			get
			{
				return (string) rusmy.qsmdf(2089254, null, this, null);
			}
			set
			{
				object[] args = new object[1] { value };
				rusmy.qsmdf(2089219, null, this, args);
			}
		}

		public List<string> Fields
		{
			get
			{
				return (List<string>) rusmy.qsmdf(2089324,
					MethodBase.GetMethodFromHandle(MethodBase.
					GetCurrentMethod().MethodHandle,
					GetType().TypeHandle), this, null);
			}
			set
			{
				object[] args = new object[1] { value };
				rusmy.qsmdf(2089288,
					MethodBase.GetMethodFromHandle(MethodBase.
					GetCurrentMethod().MethodHandle,
					GetType().TypeHandle), this, args);
			}
		}

		public string Region
		{
			get
			{
				return (string) rusmy.qsmdf(2089640, null, this, null);
			}
			set
			{
				object[] args = new object[1] { value };
				rusmy.qsmdf(2090362, null, this, args);
			}
		}

		public PlaceDetailsRequest(string placeId, List<string> fields,
			string region, ECultureType? preferredCultureInResults = null)
			: base(preferredCultureInResults)
		{
			// Unlike the two find-place requests, the place id comes first in both the parameter
			// list and the assignment order.
			this.PlaceId = placeId;
			this.Fields = fields;
			this.Region = region;

			return;
		}

		public override void Validate()
		{
			// Takes no arguments and returns nothing, so a failed check can only show up as an
			// exception or as state changed inside rusmy.qsmdf.
			rusmy.qsmdf(2089622, null, this, null);
		}

		internal override string ToJson(uint level)
		{
			object[] args = new object[1] { level };
			return (string) rusmy.qsmdf(2064749,
				MethodBase.GetMethodFromHandle(MethodBase.
				GetCurrentMethod().MethodHandle,
				GetType().TypeHandle), this, args);
		}
	}
}
