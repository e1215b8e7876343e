/*
 * Checks ClientUtils on its own, with no server: how one parameter becomes query values, how
 * single values are written as strings, and which Content-Type and Accept values are picked from
 * offered lists.
 */
using System;
using System.Collections.Generic;
using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;
using Xunit;

namespace BrameNex.Mediebank.Api.Tests
{
    public class ClientUtilsTests
    {
        [Fact]
        public void MultiSplitsCollectionsIntoRepeatedKeysElseJoins()
        {
            var ids = new List<string> { "a", "b" };
            // With "multi" the list is an ICollection, so each item becomes its own value under
            // "ids". Any other format, even an empty one, goes to ParameterToString, which joins
            // the list into the single value "a,b".
            Assert.Equal(new[] { "a", "b" }, ClientUtils.ParameterToMultiMap("multi", "ids", ids)["ids"]);
            Assert.Equal(new[] { "a,b" }, ClientUtils.ParameterToMultiMap("", "ids", ids)["ids"]);
        }

        [Fact]
        public void ParameterToStringWritesWhatTheApiReads()
        {
            Assert.Equal("2025-01-02T03:04:05.0000000Z", ClientUtils.ParameterToString(new DateTime(2025, 1, 2, 3, 4, 5, DateTimeKind.Utc)));
            Assert.Equal("true", ClientUtils.ParameterToString(true));
            Assert.Equal("1,2", ClientUtils.ParameterToString(new List<int> { 1, 2 }));
            // EditMedia matches no earlier case, so JsonConvert serializes it. Null properties are
            // still written, under their JsonProperty names and in declaration order.
            Assert.Equal("{\"headline\":\"H\",\"description\":null,\"altTextAccessibility\":null}", ClientUtils.ParameterToString(new EditMedia { Headline = "H" }));
        }

        [Fact]
        public void HeadersPreferJson()
        {
            Assert.Equal("application/json", ClientUtils.SelectHeaderAccept(new[] { "text/plain", "application/json" }));
            Assert.Equal("text/plain,image/png", ClientUtils.SelectHeaderAccept(new[] { "text/plain", "image/png" }));
            Assert.Equal("multipart/form-data", ClientUtils.SelectHeaderContentType(new[] { "multipart/form-data" }));
            Assert.Null(ClientUtils.SelectHeaderContentType(new string[0]));
        }
    }
}
