/*
 * Uploads local image files to an S3 bucket named in configuration. Init builds one static client
 * and transfer utility. It uses the configured access key, secret and endpoint when an access key
 * is set, and otherwise Cognito credentials in US West 2. UploadFile reuses that shared state and
 * refuses to run until Init has succeeded. Both methods report errors as a CiAmazonResponse with
 * Valid false and the exception message rather than throwing.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Collections.Generic;
using Amazon.CognitoIdentity;
using Amazon.Runtime;
using Amazon.Runtime.Internal.Util;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon.S3.Transfer;
using VelsaTix.Models;

namespace VelsaTix.Helpers
{
    public class AmazonS3Helper
    {
        private static CognitoAWSCredentials credentials;
        private static AmazonS3Client amazonClient;
        private static TransferUtility transferUtility;
        private static bool isInitialized = false;
        /// <summary>
        /// Keys include the leading dot, as Path.GetExtension returns it, and match
        /// case-insensitively, so ".PNG" maps to image/png.
        /// </summary>
        private static Dictionary<string, string> fileMapping = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
            {".jpeg", "image/jpeg" },
            {".jpg", "image/jpeg" },
            {".png", "image/png" },
            {".bmp", "image/bmp" },
            {".gif", "image/gif" }
        };

        public static CiAmazonResponse Init()
        {
            // This is created outside the try block, so an exception here reaches the caller
            // instead of becoming an invalid response.
            credentials = new CognitoAWSCredentials(ConfigManager.Instance.AWSCognitoAWSCredential, Amazon.RegionEndpoint.USWest2);
            try {
                if(ConfigManager.Instance.AwsAccess != null && ConfigManager.Instance.AwsAccess != "")
                {
                    amazonClient = new AmazonS3Client(ConfigManager.Instance.AwsAccess, ConfigManager.Instance.AwsKey, ConfigManager.Instance.AwsEndpoint);
                }
                else
                {
                    amazonClient = new AmazonS3Client(credentials, Amazon.RegionEndpoint.USWest2);
                }
                
                transferUtility = new TransferUtility(amazonClient);
                // This is set only after both the client and the transfer utility were built, and
                // UploadFile checks it first.
                isInitialized = true;
            }catch(Exception ex)
            {
                return new CiAmazonResponse { Valid = false, Message = ex.Message };
            }
            return new CiAmazonResponse { Valid = true };
        }

        private static string GetContentType(string extension)
        {
            // A file with no extension passes an empty string here and gets the default type.
            if(fileMapping.ContainsKey(extension))
                return fileMapping[extension];
            else
                return "application/unknown"; //Default
        }

        public static async Task<CiAmazonResponse> UploadFile(string key, string filePath)
        {
            if(!isInitialized)
                return new CiAmazonResponse { Valid = false , Message = "Not initialized"};

            try
            {
                string extension = Path.GetExtension(filePath);

                TransferUtilityUploadRequest uploadRequest = new TransferUtilityUploadRequest()
                {
                    BucketName = ConfigManager.Instance.AWSReceiptBucket,
                    FilePath = filePath,
                    ContentType = GetContentType(extension),
                    Key = key
                };

                await transferUtility.UploadAsync(uploadRequest);
            }
            catch(Exception ex)
            {
                return new CiAmazonResponse { Valid = false, Message = ex.Message };
            }
            return new CiAmazonResponse { Valid = true };
        }
    }
}
