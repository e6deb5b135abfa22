namespace Microsoft.Substrate.Sns.ClientLib.DataModel
{
	public class EndpointRequest
	{
		/// <summary>
		/// An endpoint identifier - must be between 1 and 64 alpha chars
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// The name of the endpoint. Must be URL friendly, i.e between 1 to 200 alpha-numeric chars in lower case.
		/// </summary>
		public string Name { get; set; }

		public string AppId { get; set; }

		/// <summary>
		/// Type of the transport.
		/// </summary>
		public string Type { get; set; }

		public string UserAttentionLevel { get; set; }

		public System.Collections.Generic.List<EndpointRule> Rules { get; set; }

		public string Audience { get; set; }

		public string Locale { get; set; }

		public string RegistrationToken { get; set; }

		/// <summary>
		/// Expiry date for (re)registration of the endpoint
		/// </summary>
		public string TimeToLiveUtc { get; set; }
	}

	public class EndpointRule
	{
		public int Score { get; set; }

		public System.Collections.Generic.IList<string> CardTypes { get; set; }

		public System.Collections.Generic.IList<System.DayOfWeek> DaysOfWeek { get; set; }
	}

	public class NotificationAggregationSettings
	{
		public System.TimeSpan? Timespan { get; set; }

		public string Signature { get; set; }
	}

	public class NotificationRequest
	{
		public string CardType { get; set; }

		public string Message { get; set; }

		public System.Collections.Generic.IDictionary<string, string> CustomData { get; set; }

		public System.Collections.Generic.IDictionary<string, string> TransportParameters { get; set; }

		public NotificationAggregationSettings AggregationSettings { get; set; }

		/// <summary>
		/// Optional field, to send targeted notifications. If present, only endpoints registered
		/// under these Endpoint Ids will receive the notification.
		/// </summary>
		public System.Collections.Generic.IEnumerable<string> EndPointsToInclude { get; set; }
	}

	public class SnsResponse
	{
		public int ResponseCode { get; set; }

		/// <summary>
		/// Set key error conditions that client callers must be able to understand and handle programmatically.
		/// e.g. Throttling conditions="MsPushNotificationTooManyRequests",
		/// Invalid Token error condition="MsPushNotificationInvalidChannel",
		/// Server Error Condition="MsPushNotificationServerError",
		/// Reregistration Condition= "MsPushNotificationCanonicalizationFailure"
		/// </summary>
		public string ErrorMessage { get; set; }

		public string Contents { get; set; }
	}
}
