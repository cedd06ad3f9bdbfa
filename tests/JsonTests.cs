/*
 * Round-trips a list holding a map, a double, a string and a nested list through encode and
 * decode. The exact text checks escaped quotes and that keys keep their insertion order. Print of
 * the decoded tree must give the same text back, and a List<int> is a type jsonObjectify gives
 * null for.
 */
using System.Collections;
using System.Collections.Generic;
using CJSON;
using Xunit;

public class JsonTests
{
	[Fact]
	public void EncodeWritesNestedValuesAndDecodeReadsThemBack()
	{
		var map = new Dictionary<string, object> { { "name", "Rally \"Run\"" }, { "level", 3 }, { "ok", true } };
		var list = new ArrayList { map, 2.5, "x", new ArrayList { false } };

		string json = JSONObjectExt.encode(list);

		Assert.Equal("[{\"name\":\"Rally \\\"Run\\\"\",\"level\":3,\"ok\":true},2.5,\"x\",[false]]", json);
		JSONObject back = JSONObjectExt.decode(json);
		Assert.Equal(JSONObject.Type.ARRAY, back.type);
		Assert.Equal("Rally \"Run\"", back.list[0].GetField("name").str);
		Assert.Equal(3, back.list[0].GetField("level").n);
		Assert.True(back.list[0].GetField("ok").b);
		Assert.Equal(2.5, back.list[1].n);
		Assert.False(back.list[3].list[0].b);
		Assert.Equal(json, back.print());
	}

	[Fact]
	public void JsonObjectifyGivesNullForTypesItDoesNotKnow()
	{
		Assert.Null(JSONObjectExt.jsonObjectify(new List<int> { 1 }));
	}
}
