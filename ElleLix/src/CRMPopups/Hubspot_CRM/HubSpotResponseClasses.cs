/*
 * Sends HTTP GET and JSON POST requests, and defines the classes that Newtonsoft.Json turns into
 * or reads from the JSON bodies of those requests. None of the three static request methods lets
 * an exception escape its try block: each logs it through Log4Net and returns the default it set
 * up first. Callers must therefore check for an empty string, or for the placeholder status,
 * rather than catch errors. On the data side, outgoing bodies are NewContactData_HS (a list of
 * property/value pairs) and LogCallData_HS (engagement, associations and metadata nested
 * together). Incoming contact lists are HubSpotResponse, holding Contact objects whose
 * ContactProperties wrap each field in a class with a single string value.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using LogApp;
using Newtonsoft.Json;
using ElleLix.AdditionalClasses;

namespace ElleLix.CRMPopups.Hubspot_CRM
{
	public class HubSpotResponseClasses
	{
		/// <summary>
		/// Performs a GET and returns the body only when the trimmed, lowercased Content-Type is
		/// exactly "application/json;charset=utf-8". Any other spelling, such as "application/json;
		/// charset=utf-8" with a space, leaves the result empty.
		/// </summary>
		public static string httpWEbRequest(string url)
		{
			// Starts empty so that a failed request or a non-matching content type returns ""
			// rather than null.
			string responsestring = string.Empty;

			try
			{
				var request = (HttpWebRequest)WebRequest.Create(new Uri(url));
				string userAgent = GenericWork.Get_UserAgent_ForWebRequest();
				request.UserAgent = userAgent;

				// This using has no braces, so it covers only the following if statement and
				// disposes the response after the body is read. GetResponse throws WebException
				// for error status codes, and that lands in the catch below.
				using (System.Net.HttpWebResponse response = request.GetResponse() as HttpWebResponse)

				if (response.ContentType.Trim().ToLower() == ("application/json;charset=utf-8").Trim().ToLower())
				{
					using (var iStream = response.GetResponseStream())
					{
						var iStreamReader = new StreamReader(iStream, Encoding.UTF8);
						responsestring = iStreamReader.ReadToEnd();
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and swallowed, so the caller sees only the empty string.
				Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
			}

			return responsestring;
		}

		/// <summary>
		/// POSTs _Data as a UTF-8 JSON body and returns the raw response text whatever its content
		/// type. The user agent is the fixed string "Desktop" rather than the GenericWork value
		/// used by the other two methods. Any failure, including an error status that makes
		/// GetResponse throw, returns "".
		/// </summary>
		public static string httpWEbRequest_PostContact(string url, string _Data)
		{
			string responsestring = "";
			Stream dataStream = null;

			try
			{
				var request = (HttpWebRequest)WebRequest.Create(new Uri(url));
				request.Headers.Clear();
				request.Method = "POST";
				request.KeepAlive = true;
				string userAgent = "Desktop";
				request.UserAgent = userAgent;
				// ContentLength must be the byte count, not the character count. For example, "é"
				// is one character but two UTF-8 bytes, so _Data.Length would understate the body
				// for non-ASCII text.
				byte[] stringInBytes = Encoding.UTF8.GetBytes(_Data);
				request.ContentType = "application/json";
				request.ContentLength = stringInBytes.Length;

				// The whole body must be written and the request stream closed before GetResponse
				// is called. The bytes written must equal ContentLength.
				using (dataStream = request.GetRequestStream())
				{
					dataStream.Write(stringInBytes, 0, stringInBytes.Length);
					dataStream.Close();
				}

				using ( var response = (HttpWebResponse)request.GetResponse())
				{
					var responseContentType = response.ContentType.Trim().ToLower();

					using (var iStream = response.GetResponseStream())
					{
						var iStreamReader = new StreamReader(iStream, Encoding.UTF8);
						responsestring = iStreamReader.ReadToEnd();
					}
				}
			}
			catch (Exception ex)
			{
				Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
			}

			return responsestring;
		}

		/// <summary>
		/// Returns a two-element list: index 0 holds the HttpStatusCode name (a 200 reply gives
		/// "OK", a 201 gives "Created") and index 1 holds the response body.
		/// </summary>
		public static List<string> httpWEbRequest_PostContact_List(string url, string _Data)
		{
			List<string> responsedata = new List<string>();

			try
			{
				// Placeholder values so that, if anything fails before a response arrives, the
				// caller still gets two elements: "ExpectationFailed" and "". An error status also
				// leaves these in place, because GetResponse throws before index 0 is overwritten.
				responsedata.Add(HttpStatusCode.ExpectationFailed.ToString());
				responsedata.Add("");

				var request = (HttpWebRequest)WebRequest.Create(new Uri(url));
				request.Headers.Clear();
				request.Method = "POST";
				request.KeepAlive = true;

				string userAgent = GenericWork.Get_UserAgent_ForWebRequest();
				request.UserAgent = userAgent;

				byte[] stringInBytes = Encoding.UTF8.GetBytes(_Data);
				request.ContentType = "application/json";
				request.ContentLength = stringInBytes.Length;

				using (var dataStream = request.GetRequestStream())
				{
					dataStream.Write(stringInBytes, 0, stringInBytes.Length);
					dataStream.Close();
				}

				using (System.Net.HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				{
					// The status is stored before the body is read, so a failure while reading
					// leaves the real status at index 0 and "" at index 1.
					responsedata[0] = response.StatusCode.ToString();

					string responseContentType = response.ContentType.Trim().ToLower();

					using (var iStream = response.GetResponseStream())
					{
						var iStreamReader = new StreamReader(iStream, Encoding.UTF8);
						string responsestring = iStreamReader.ReadToEnd();

						responsedata[1] = responsestring;
					}
				}
			}
			catch (Exception ex)
			{
				// Logged only; the list built so far is still returned.
				Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
			}
			
			return responsedata;
		}
	}




	#region -- Post New Contact to Hubspot --

	/// <summary>
	/// One field of a new contact; the default serializer writes it as {"property": ..., "value":
	/// ...} using these member names as they stand.
	/// </summary>
	public class Property_HubContact_HS
	{
		public string property
		{
			get;
			set;
		}

		public string value
		{
			get;
			set;
		}
	}


	/// <summary>
	/// The new contact values to add to the contact.
	/// </summary>
	public class NewContactData_HS
	{
		/// <summary>
		/// Serialized as the "properties" array; it is null unless the caller assigns a list.
		/// </summary>
		public List<Property_HubContact_HS> properties
		{
			get;
			set;
		}
	}



	/// <summary>
	/// Target for the reply to a contact creation. JsonProperty maps the hyphenated keys, which are
	/// not valid C# identifiers, onto these properties.
	/// </summary>
	public class Responce_NewContactData_HS
	{
		public string vid { get; set; }

		[JsonProperty("canonical-vid")]
		public string CanonicalVid { get; set; }

		[JsonProperty("portal-id")]
		public string PortalId { get; set; }

		[JsonProperty("is-contact")]
		public bool IsContact { get; set; }

		public string version { get; set; }

		public string versionTimestamp { get; set; }
	}


    #endregion



    #region -- Post Call to Hubspot -- 

	/// <summary>
	/// The engagement part of a logged call: an active flag plus a type string.
	/// </summary>
	public class Engagement_HS
	{
		public bool active { get; set; }
		public string type { get; set; }
	}

	public class Associations_HS
	{
		/// <summary>
		/// The ids of the contacts the call is attached to, as a list of int.
		/// </summary>
		public List<int> contactIds { get; set; }
	}

	public class Metadata_HS
	{
		public string toNumber { get; set; }
		public string fromNumber { get; set; }
		public string status { get; set; }
		/// <summary>
		/// Call length in milliseconds as a long, so a 90-second call is 90000.
		/// </summary>
		public long durationMilliseconds { get; set; }
		public string recordingUrl { get; set; }
		public string body { get; set; }
		public string disposition { get; set; }
	}

	/// <summary>
	/// Top-level body for logging a call, combining engagement, associations and call metadata; any
	/// part left null is written as null.
	/// </summary>
	public class LogCallData_HS
	{
		public Engagement_HS engagement { get; set; }
		public Associations_HS associations { get; set; }
		public Metadata_HS metadata { get; set; }
	}

	/// <summary>
	/// One call disposition option with its id, display label and deleted flag.
	/// </summary>
	public class Dispositions_HS
	{
		public string id { get; set; }
		public string label { get; set; }
		public bool deleted { get; set; }		
	}

	#endregion


	/// <summary>
	/// One page of contacts from a list reply. The offset and has-more flag describe where this
	/// page ends and whether more pages remain.
	/// </summary>
	public class HubSpotResponse
    {
        [JsonProperty("vid-offset")]
        public int vid_offset { get; set; }
        [JsonProperty("has-more")]
        public bool has_more { get; set; }
        /// <summary>
        /// Plain public fields; Newtonsoft reads and writes public fields as well as properties.
        /// </summary>
        public int total;
        public string query = string.Empty;
        public Collection<Contact> Contacts = new Collection<Contact>();

        public HubSpotResponse()
        {
            // Re-creates the collection that the field initializer already made, so Contacts is an
            // empty collection, never null, before deserialization. Newtonsoft's default matching
            // ignores case, so a JSON key "contacts" fills this field.
            Contacts = new Collection<Contact>();
        }
    }

    public class Contact
    {
        /// <summary>
        /// A public field, unlike the properties below, but it is still mapped by the serializer
        /// under the name "vid".
        /// </summary>
        public int vid;
        [JsonProperty("canonical-vid")]
        public int canonical_vid { get; set; }
        [JsonProperty("portal-id")]
        public int portal_id { get; set; }
        [JsonProperty("is-contact")]
        public bool is_contact { get; set; }
        [JsonProperty("profile-token")]
        public string profile_token { get; set; }
        [JsonProperty("profile-url")]
        public string profile_url { get; set; }
        [JsonProperty("identity-profiles")]
        public Collection<IdentityProfile> identity_profiles { get; set; }
        public ContactProperties properties = new ContactProperties();

        /// <summary>
        /// Guarantees that properties and identity_profiles are non-null objects even when the JSON
        /// omits them.
        /// </summary>
        public Contact()
        {
            properties = new ContactProperties();
            identity_profiles = new Collection<IdentityProfile>();
        }
    }

    public class Identity
    {
        public string type { get; set; }
        public string value { get; set; }
        /// <summary>
        /// Typed as object so any JSON token in this position is accepted without a conversion
        /// error.
        /// </summary>
        public object timestamp { get; set; }
        [JsonProperty("is-primary")]
        public bool isprimary { get; set; }
    }

    public class IdentityProfile
    {
        public long vid { get; set; }
        [JsonProperty("saved-at-timestamp")]
        public long savedattimestamp { get; set; }
        [JsonProperty("deleted-changed-timestamp")]
        public long deletedchangedtimestamp { get; set; }
        /// <summary>
        /// No initializer, so this is null when the JSON has no identities array.
        /// </summary>
        public Collection<Identity> identities { get; set; }
    }

    public class ContactProperties
    {
        /// <summary>
        /// Only phone and mobilephone are pre-created, so only those two are non-null when absent
        /// from the JSON. Every other property here stays null unless the reply includes it.
        /// </summary>
        public ContactProperties()
        {
            phone = new Phone();
            mobilephone = new Mobilephone();
        }

        /// <summary>
        /// Each property matches the JSON shape {"name": {"value": "..."}}, so reading a value
        /// needs a null check on the wrapper first.
        /// </summary>
        public Firstname firstname { get; set; }
        public HsAllAccessibleTeamIds hs_all_accessible_team_ids { get; set; }
        public NumUniqueConversionEvents num_unique_conversion_events { get; set; }
        public HsAllTeamIds hs_all_team_ids { get; set; }
        public HsAnalyticsRevenue hs_analytics_revenue { get; set; }
        public HsEmailQuarantined hs_email_quarantined { get; set; }
        public Createdate createdate { get; set; }
        public HsSocialNumBroadcastClicks hs_social_num_broadcast_clicks { get; set; }
        public HsAnalyticsLastTimestamp hs_analytics_last_timestamp { get; set; }
        public HsEmailOptout hs_email_optout { get; set; }
        public HsEmailRecipientFatigueRecoveryTime hs_email_recipient_fatigue_recovery_time { get; set; }
        public HsCalculatedPhoneNumberCountryCode hs_calculated_phone_number_country_code { get; set; }
        public HsAnalyticsNumVisits hs_analytics_num_visits { get; set; }
        public HsSocialLinkedinClicks hs_social_linkedin_clicks { get; set; }
        public HubspotTeamId hubspot_team_id { get; set; }
        public HsAnalyticsLastVisitTimestamp hs_analytics_last_visit_timestamp { get; set; }
        public HsSocialLastEngagement hs_social_last_engagement { get; set; }
        public HubspotOwnerId hubspot_owner_id { get; set; }
        public HsAnalyticsSource hs_analytics_source { get; set; }
        public Mobilephone mobilephone { get; set; }
        public HsSearchableCalculatedPhoneNumber hs_searchable_calculated_phone_number { get; set; }
        public HsSearchableCalculatedMobileNumber hs_searchable_calculated_mobile_number { get; set; }
        public HsAnalyticsFirstTouchConvertingCampaign hs_analytics_first_touch_converting_campaign { get; set; }
        public HsAnalyticsNumPageViews hs_analytics_num_page_views { get; set; }
        public HsEmailDomain hs_email_domain { get; set; }
        public HsAllOwnerIds hs_all_owner_ids { get; set; }
        public HsCalculatedPhoneNumber hs_calculated_phone_number { get; set; }
        public Email email { get; set; }
        public HsAnalyticsFirstVisitTimestamp hs_analytics_first_visit_timestamp { get; set; }
        public HsEmailOptout5443421 hs_email_optout_5443421 { get; set; }
        public HsAnalyticsFirstTimestamp hs_analytics_first_timestamp { get; set; }
        public Lastmodifieddate lastmodifieddate { get; set; }
        public HsAnalyticsLastTouchConvertingCampaign hs_analytics_last_touch_converting_campaign { get; set; }
        public HsSocialGooglePlusClicks hs_social_google_plus_clicks { get; set; }
        public HsAnalyticsAveragePageViews hs_analytics_average_page_views { get; set; }
        public Lastname lastname { get; set; }
        public HsAllContactVids hs_all_contact_vids { get; set; }
        public HsSocialFacebookClicks hs_social_facebook_clicks { get; set; }
        public HubspotOwnerAssigneddate hubspot_owner_assigneddate { get; set; }
        public Phone phone { get; set; }
        public NumConversionEvents num_conversion_events { get; set; }
        public HsAnalyticsNumEventCompletions hs_analytics_num_event_completions { get; set; }
        public HsAnalyticsSourceData2 hs_analytics_source_data_2 { get; set; }
        public HsSocialTwitterClicks hs_social_twitter_clicks { get; set; }
        public HsAnalyticsSourceData1 hs_analytics_source_data_1 { get; set; }
        public HsLifecyclestageLeadDate hs_lifecyclestage_lead_date { get; set; }
        public Lifecyclestage lifecyclestage { get; set; }
    }

    #region -- ContactProperties classes --

    /// <summary>
    /// Each class in this region has exactly one string property named value. Numeric, boolean and
    /// date properties therefore arrive as text that callers must parse themselves.
    /// </summary>
    public class Firstname
    {
        public string value { get; set; }
    }

    public class HsAllAccessibleTeamIds
    {
        public string value { get; set; }
    }

    public class NumUniqueConversionEvents
    {
        public string value { get; set; }
    }

    public class HsAllTeamIds
    {
        public string value { get; set; }
    }

    public class HsAnalyticsRevenue
    {
        public string value { get; set; }
    }

    public class HsEmailQuarantined
    {
        public string value { get; set; }
    }

    public class Createdate
    {
        public string value { get; set; }
    }

    public class HsSocialNumBroadcastClicks
    {
        public string value { get; set; }
    }

    public class HsAnalyticsLastTimestamp
    {
        public string value { get; set; }
    }

    public class HsEmailOptout
    {
        public string value { get; set; }
    }

    public class HsEmailRecipientFatigueRecoveryTime
    {
        public string value { get; set; }
    }

    public class HsCalculatedPhoneNumberCountryCode
    {
        public string value { get; set; }
    }

    public class HsAnalyticsNumVisits
    {
        public string value { get; set; }
    }

    public class HsSocialLinkedinClicks
    {
        public string value { get; set; }
    }

    public class HubspotTeamId
    {
        public string value { get; set; }
    }

    public class HsAnalyticsLastVisitTimestamp
    {
        public string value { get; set; }
    }

    public class HsSocialLastEngagement
    {
        public string value { get; set; }
    }

    public class HubspotOwnerId
    {
        public string value { get; set; }
    }

    public class HsAnalyticsSource
    {
        public string value { get; set; }
    }

    /// <summary>
    /// Pre-created by the ContactProperties constructor, so the wrapper exists even when the reply
    /// has no mobile number and only value is null.
    /// </summary>
    public class Mobilephone
    {
        public string value { get; set; }
    }

    public class HsSearchableCalculatedPhoneNumber
    {
        public string value { get; set; }
    }

    public class HsSearchableCalculatedMobileNumber
    {
        public string value { get; set; }
    }

    public class HsAnalyticsFirstTouchConvertingCampaign
    {
        public string value { get; set; }
    }

    public class HsAnalyticsNumPageViews
    {
        public string value { get; set; }
    }

    public class HsEmailDomain
    {
        public string value { get; set; }
    }

    public class HsAllOwnerIds
    {
        public string value { get; set; }
    }

    public class HsCalculatedPhoneNumber
    {
        public string value { get; set; }
    }

    public class Email
    {
        public string value { get; set; }
    }

    public class HsAnalyticsFirstVisitTimestamp
    {
        public string value { get; set; }
    }

    public class HsEmailOptout5443421
    {
        public string value { get; set; }
    }

    public class HsAnalyticsFirstTimestamp
    {
        public string value { get; set; }
    }

    public class Lastmodifieddate
    {
        public string value { get; set; }
    }

    public class HsAnalyticsLastTouchConvertingCampaign
    {
        public string value { get; set; }
    }

    public class HsSocialGooglePlusClicks
    {
        public string value { get; set; }
    }

    public class HsAnalyticsAveragePageViews
    {
        public string value { get; set; }
    }

    public class Lastname
    {
        public string value { get; set; }
    }

    public class HsAllContactVids
    {
        public string value { get; set; }
    }

    public class HsSocialFacebookClicks
    {
        public string value { get; set; }
    }

    public class HubspotOwnerAssigneddate
    {
        public string value { get; set; }
    }

    /// <summary>
    /// Like Mobilephone, always constructed by ContactProperties, so a missing phone shows up as a
    /// null value rather than a null wrapper.
    /// </summary>
    public class Phone
    {
        public string value { get; set; }
    }

    public class NumConversionEvents
    {
        public string value { get; set; }
    }

    public class HsAnalyticsNumEventCompletions
    {
        public string value { get; set; }
    }

    public class HsAnalyticsSourceData2
    {
        public string value { get; set; }
    }

    public class HsSocialTwitterClicks
    {
        public string value { get; set; }
    }

    public class HsAnalyticsSourceData1
    {
        public string value { get; set; }
    }

    public class HsLifecyclestageLeadDate
    {
        public string value { get; set; }
    }

    public class Lifecyclestage
    {
        public string value { get; set; }
    }

    #endregion
}
