using System;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
  //
  // 摘要:
  //     JavaScript based callbacks from WebpageV2 control must funnel through an instance
  //     of this class so that appropriate event handling can be triggered. This clas
  //     has a one-to-one relationship with V3 map.
  public partial class WebpageCallback
  {
    private void ApplyMapSetting(object a)
    {
      Map m = this.map;
      m.HandleKmlLoadError((string)ReadMember(a, StringTable.hyx("", 60498)));
    }

    private void ApplyLayerEntry(object a)
    {
      FeatureLayerCollection fl = this.map.FeatureLayerCollection;
      int id = (int)ReadMember(a, StringTable.hyx("", 59029));
      fl.RaiseClusteringEvent(id, (string)ReadMember(a, StringTable.hyx("", 62283)));
    }

    private void ApplyLayerProperty(object a)
    {
      FeatureLayerCollection fl = this.map.FeatureLayerCollection;
      int id = (int)ReadMember(a, StringTable.hyx("", 59847));
      string first = (string)ReadMember(a, StringTable.hyx("", 60453));
      fl.RaiseFeatureClustering(id, first, (string)ReadMember(a, StringTable.hyx("", 59819)));
    }

    private static dynamic ReadMember(object target, string name)
    {
      CallSite<Func<CallSite, object, object>> site = CallSite<Func<CallSite, object, object>>.Create(
        Binder.GetMember(CSharpBinderFlags.None, name, typeof(WebpageCallback),
          new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
      return site.Target(site, target);
    }
  }
}
