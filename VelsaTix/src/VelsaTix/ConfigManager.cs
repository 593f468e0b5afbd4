/*
 * Loads the app's JSON settings at construction, from the path in VELSATIX_SETTINGS or else
 * Assets/settings.json under the app's base folder, then calls CheckAccount to fill the Persist*
 * properties from account.json in the user-profile folder. Instance hands out one shared object
 * under instanceLock, and Clean sets it back to null. Settings properties pick test or live
 * service bases by IsTest. StoreAccount writes all Persist* values back with the password
 * encrypted by Crypto, and both file reads and writes of account.json share fileLock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Amazon.S3;
using Newtonsoft.Json;
using VelsaTix.Helpers;
using VelsaTix.Models;

namespace VelsaTix
{
  // The app's settings (Assets/settings.json, or the file named by VELSATIX_SETTINGS), its mode and
  // connection state, and the account stored in the app's data folder.
  public class ConfigManager
  {
    private static readonly object instanceLock = new object();
    /// <summary>
    /// Serializes reads and writes of account.json within this process; it is kept apart from
    /// instanceLock.
    /// </summary>
    private static readonly object fileLock = new object();
    private static ConfigManager instance;

    public static ConfigManager Instance
    {
      get
      {
        // Creation happens inside the lock, so concurrent first calls share one object; if the
        // constructor throws, instance stays null and the next call tries again.
        lock (instanceLock)
        {
          if (instance == null)
            instance = new ConfigManager();
          return instance;
        }
      }
    }

    // Drops the instance: the next start reads the settings and the stored account again.
    public static void Clean()
    {
      lock (instanceLock)
      {
        instance = null;
      }
    }

    /// <summary>
    /// Shape of settings.json; Json.NET fills these by property name, and any name missing from the
    /// file stays null.
    /// </summary>
    private class SettingsFile
    {
      public string PilotServiceBase { get; set; }
      public string PilotServiceTestBase { get; set; }
      public string GarletiaServiceBase { get; set; }
      public string GarletiaServiceTestBase { get; set; }
      public string ApiVersion { get; set; }
      public string ConnectionError { get; set; }
      public string IOSUpdateUrl { get; set; }
      public string AndroidUpdateUrl { get; set; }
      public string AWSCognitoAWSCredential { get; set; }
      public string AwsAccess { get; set; }
      public string AwsKey { get; set; }
      public string AwsEndpoint { get; set; }
      public string AWSReceiptBucket { get; set; }
      public string PushSenderId { get; set; }
      public string TestUserName { get; set; }
    }

    /// <summary>
    /// Shape of account.json; the password is stored here encrypted, while PersistPassword holds it
    /// decrypted.
    /// </summary>
    private class StoredAccount
    {
      public bool IsTest { get; set; }
      public PUser User { get; set; }
      public string UserName { get; set; }
      public string Password { get; set; }
      public bool AllowOffline { get; set; }
      public string OfflineCardImage { get; set; }
      public string OfflineCardKey { get; set; }
      public string EncInit { get; set; }
      public string EncKey { get; set; }
      public List<CiOfflineReceipt> OfflineImages { get; set; }
    }

    private readonly SettingsFile settings;
    // The app's data folder: $HOME (on .NET 8+ Linux SpecialFolder.Personal is $HOME/Documents).
    private readonly string accountPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "account.json");
    /// <summary>
    /// Backing field of PersistIsTest; the constructor and CheckAccount set it directly, so loading
    /// does not write the file back.
    /// </summary>
    private bool persistIsTest;

    public ConfigManager()
    {
      var settingsPath = Environment.GetEnvironmentVariable("VELSATIX_SETTINGS");
      if (string.IsNullOrEmpty(settingsPath))
        settingsPath = Path.Combine(AppContext.BaseDirectory, "Assets", "settings.json");
      settings = JsonConvert.DeserializeObject<SettingsFile>(File.ReadAllText(settingsPath));

      // Order matters: CheckAccount must fill persistIsTest and PersistUserName first, because the
      // next two lines copy them into the live mode and user name.
      CheckAccount();
      IsTest = persistIsTest;
      UserName = PersistUserName;
    }

    public string AppVersion { get; set; }

    // Settings
    public string PilotServiceEndpoint { get { return IsTest ? settings.PilotServiceTestBase : settings.PilotServiceBase; } }
    /// <summary>
    /// Example: after SetMode(true) this returns GarletiaServiceTestBase; SetMode changes the value
    /// of every later read at once.
    /// </summary>
    public string GarletiaServiceBase { get { return IsTest ? settings.GarletiaServiceTestBase : settings.GarletiaServiceBase; } }
    public string ApiVersion { get { return settings.ApiVersion; } }
    public string ConnectionError { get { return settings.ConnectionError; } }
    public string IOSUpdateUrl { get { return settings.IOSUpdateUrl; } }
    public string AndroidUpdateUrl { get { return settings.AndroidUpdateUrl; } }
    public string AWSCognitoAWSCredential { get { return settings.AWSCognitoAWSCredential; } }
    public string AwsAccess { get { return settings.AwsAccess; } }
    public string AwsKey { get { return settings.AwsKey; } }
    public string AWSReceiptBucket { get { return settings.AWSReceiptBucket; } }
    public string PushSenderId { get { return settings.PushSenderId; } }

    // An S3 endpoint of its own (path-style) when the settings name one, else the AWS region.
    public AmazonS3Config AwsEndpoint
    {
      get
      {
        // An empty or missing AwsEndpoint gives the US West 2 region; a set one becomes the
        // service URL with path-style addressing. Each read builds a new config object.
        if (string.IsNullOrEmpty(settings.AwsEndpoint))
          return new AmazonS3Config { RegionEndpoint = Amazon.RegionEndpoint.USWest2 };
        return new AmazonS3Config { ServiceURL = settings.AwsEndpoint, ForcePathStyle = true };
      }
    }

    /// <summary>
    /// Unlike the properties above, these two come from Config, not from settings.json.
    /// </summary>
    public string EntryTextColor { get { return Config.EntryTextColor; } }
    public string EntryBackgroundColor { get { return Config.EntryBackgroundColor; } }

    // Mode
    public bool IsTest { get; private set; }

    /// <summary>
    /// Changes only the mode held in memory; account.json keeps its own flag, which only
    /// PersistIsTest changes.
    /// </summary>
    public void SetMode(bool isTest)
    {
      IsTest = isTest;
    }

    public void ToggleMode()
    {
      SetMode(!IsTest);
    }

    public bool PersistIsTest
    {
      get { return persistIsTest; }
      // Each assignment rewrites the whole account file with the current values of every Persist*
      // property.
      set
      {
        persistIsTest = value;
        StoreAccount();
      }
    }

    // State
    public bool Offline { get; set; }
    public bool Online { get { return !Offline; } }
    public bool OfflineChecked { get; set; }
    public bool OfflineAllowed { get; set; }
    public string UserName { get; set; }

    public bool IsTestUser
    {
      get
      {
        // Example: UserName " Tester " matches TestUserName "tester", since UserName is trimmed
        // and the comparison ignores case; TestUserName itself is not trimmed, and an empty value
        // on either side gives false.
        return !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(settings.TestUserName)
          && UserName.Trim().Equals(settings.TestUserName, StringComparison.OrdinalIgnoreCase);
      }
    }

    // Stored account
    public PUser PersistUser { get; set; }
    /// <summary>
    /// Empty defaults keep these strings non-null before any account is loaded; CheckAccount keeps
    /// that by mapping a stored null to "".
    /// </summary>
    public string PersistUserName { get; set; } = "";
    public string PersistPassword { get; set; } = "";
    public bool PersistAllowOffline { get; set; }
    public string PersistOfflineCardImage { get; set; } = "";
    public string PersistOfflineCardKey { get; set; } = "";
    public string PersistEncInit { get; set; } = "";
    public string PersistEncKey { get; set; } = "";
    public List<CiOfflineReceipt> PersistOfflineImages { get; set; } = new List<CiOfflineReceipt>();

    public void StoreAccount()
    {
      // A snapshot of the Persist* properties; only Password is transformed, by Crypto.Encrypt.
      var account = new StoredAccount
      {
        IsTest = persistIsTest,
        User = PersistUser,
        UserName = PersistUserName,
        Password = Crypto.Encrypt(PersistPassword),
        AllowOffline = PersistAllowOffline,
        OfflineCardImage = PersistOfflineCardImage,
        OfflineCardKey = PersistOfflineCardKey,
        EncInit = PersistEncInit,
        EncKey = PersistEncKey,
        OfflineImages = PersistOfflineImages
      };
      lock (fileLock)
      {
        // Replaces the file as a whole; the folder must already exist.
        File.WriteAllText(accountPath, JsonConvert.SerializeObject(account));
      }
    }

    public void CheckAccount()
    {
      StoredAccount account = null;
      // Only the file read is under the lock; the properties are assigned after it is released.
      lock (fileLock)
      {
        if (File.Exists(accountPath))
          account = JsonConvert.DeserializeObject<StoredAccount>(File.ReadAllText(accountPath));
      }
      // With no file, every Persist* value and OfflineAllowed keep what they had.
      if (account == null)
        return;

      // Sets the field, not PersistIsTest, whose setter would call StoreAccount and rewrite the
      // file being loaded.
      persistIsTest = account.IsTest;
      PersistUser = account.User;
      PersistUserName = account.UserName ?? "";
      // Decrypt turns the stored value back into the plain password that StoreAccount encrypted.
      PersistPassword = Crypto.Decrypt(account.Password);
      PersistAllowOffline = account.AllowOffline;
      PersistOfflineCardImage = account.OfflineCardImage ?? "";
      PersistOfflineCardKey = account.OfflineCardKey ?? "";
      PersistEncInit = account.EncInit ?? "";
      PersistEncKey = account.EncKey ?? "";
      PersistOfflineImages = account.OfflineImages ?? new List<CiOfflineReceipt>();

      // OfflineAllowed starts as the stored flag; later changes to either one do not affect the
      // other.
      OfflineAllowed = PersistAllowOffline;
    }

    // Queues a receipt photo taken offline for the stored offline card's order; uploaded at the next online sign-in.
    public void AddOfflineImage(string key, string path)
    {
      // The customer key comes from the signed-in App.User, else from the stored PersistUser, else
      // it is "0".
      var customerId = App.User != null ? App.User.Key : (PersistUser != null ? PersistUser.Key : "0");
      PersistOfflineImages.Add(new CiOfflineReceipt(PersistOfflineCardKey, customerId, key, path));
      // Saved at once, so the queued receipt is still there after a restart.
      StoreAccount();
    }
  }
}
