// Stand-in for AWSSDK.CognitoIdentity: the sign-in service's credentials. It never signs in here (the app uses its explicit keys).
using System;
using Amazon;
using Amazon.Runtime;

namespace Amazon.CognitoIdentity
{
	public class CognitoAWSCredentials : AWSCredentials
	{
		readonly string identityPoolId;

		public CognitoAWSCredentials (string identityPoolId, RegionEndpoint region)
		{
			this.identityPoolId = identityPoolId;
		}

		public override ImmutableCredentials GetCredentials ()
		{
			throw new AmazonServiceException ("Cognito sign-in is not available: no identity pool " + identityPoolId + " can be reached.");
		}
	}
}
