/*
 * Base page that gives subclasses the shared ConfigManager instance and a helper that turns a
 * key/value map into JSON. If serialization throws, the error is logged through RequestHelper and
 * an empty string is returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Amazon.Runtime;
using Newtonsoft.Json;
using VelsaTix.Helpers;
using Xamarin.Forms;

namespace VelsaTix.Pages
{
  public class BaseContentPage : ContentPage
  {
    //Config manager
    public ConfigManager ConfigManager
    {
      get
      {
        return ConfigManager.Instance;
      }
    }

    public string SerializeMap(Dictionary<string, object> map)
    {
      try
      {
        return JsonConvert.SerializeObject(map);
      }
      catch (Exception e)
      {
        RequestHelper.LogData("Error", "Copilot", "BaseContentPage.SerializeMap", e.Message, e.StackTrace);
      }
      return "";
    }
  }
}
