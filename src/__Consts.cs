/*
 * Constant strings that record this binding's package name, source repository location, version,
 * and the path of the library archive inside that repository.
 */
using System;

#pragma warning disable 3016 // not CLS-compliant
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member `identifier'

static class __Consts {

	public const string PackageName = @"GPS GCM";
	public const string Url         = @"https://dl-ssl.google.com/android/repository/google_m2repository_r19.zip";
	public const string Version     = @"25.0.0";
	public const string AarPath     = @"m2repository/com/google/android/gms/play-services-gcm/7.5.0/play-services-gcm-7.5.0.aar";
}
