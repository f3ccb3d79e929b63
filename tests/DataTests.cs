extern alias game;
using System;
using JsonDotNet.Extras.CustomConverters;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;
using BsonObjectId = game::Newtonsoft.Json.Bson.BsonObjectId;

public class DataTests : GameTest
{
	[Fact]
	public void WeaponTableSkipsHeaderAndCommentsAndReadsQuotedCells()
	{
		Assert.True(table_weapen.Init());
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, table_weapen.s_datas.Keys);
		Assert.Equal(0, table_weapen.s_defaultID);
		var first = table_weapen.getDataByID(0);
		Assert.Equal(-2000, first.weapongravity);
		Assert.Equal("shorikan", first.view);
		Assert.Equal("轻快, 默认武器", first.desc);
		Assert.Equal("一次三把, \"快刀\"", table_weapen.getDataByID(3).desc);
		Assert.Equal(3, table_weapen.getDataByID(3).weaponnum);
		Assert.Null(table_weapen.getDataByID(9));
	}

	[Fact]
	public void VectorConvertersPutKeysFirst()
	{
		Assert.Equal("{\"Keys\":[\"x\",\"y\"],\"x\":1.0,\"y\":2.0}", JsonConvert.SerializeObject(new Vector2(1, 2), new Vector2Converter()));
		Assert.Equal("{\"Keys\":[\"x\",\"y\",\"z\"],\"x\":1.0,\"y\":2.0,\"z\":3.0}", JsonConvert.SerializeObject(new Vector3(1, 2, 3), new Vector3Converter()));
		Assert.Equal("{\"Keys\":[\"x\",\"y\",\"z\",\"w\"],\"x\":1.0,\"y\":2.0,\"z\":3.0,\"w\":4.0}", JsonConvert.SerializeObject(new Vector4(1, 2, 3, 4), new Vector4Converter()));
		Assert.False(new Vector2Converter().CanConvert(typeof(Vector3)));
		Assert.Equal(2f, JsonConvert.DeserializeObject<Vector2>("{\"Keys\":[\"x\",\"y\"],\"x\":1,\"y\":2}", new Vector2Converter()).y);
	}

	[Fact]
	public void BsonObjectIdTakesTwelveBytesOnly()
	{
		var bytes = new byte[12];
		Assert.Same(bytes, new BsonObjectId(bytes).Value);
		Assert.Throws<Exception>(() => new BsonObjectId(new byte[11]));
		Assert.Throws<ArgumentNullException>(() => new BsonObjectId(null));
	}

	[Fact]
	public void PlayerDataIsSavedAndReloadedThroughPlayerPrefs()
	{
		PlayerData.Data.totalcoin = 70;
		PlayerData.Data.AddWeapon(2);
		PlayerData.Data.AddWeapon(2);
		DropCachedSave();
		Assert.Equal(70, PlayerData.Data.totalcoin);
		Assert.Equal(new[] { 2 }, PlayerData.Data.weapons);
		Assert.True(PlayerData.Data.HaveWeapon(2));
		Assert.NotEmpty(PlayerData.Data.nowdate);
		// What is earned after a Clean is kept at the next start.
		PlayerData.Clean();
		PlayerData.Data.totalcoin = 5;
		PlayerData.Save();
		DropCachedSave();
		Assert.Equal(5, PlayerData.Data.totalcoin);
	}
}
