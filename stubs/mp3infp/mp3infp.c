/*
 * mp3infp.c : mp3infp.dll の代わり (stand-in)
 *
 * mp3infp.dll は Windows 専用のネイティブライブラリで、ここでは手に入らない。
 * ForDeXLibrary.mp3infpCS が呼ぶ 2 つの関数だけを持ち、AVI ファイルの
 * RIFF ヘッダ (avih, 各ストリームの strh と strf) を実際に読んで答える。
 * Mono は "mp3infp.dll" を同じフォルダの libmp3infp.so として読み込む。
 * 文字列はどちらの向きも UTF-8。返す文字列は毎回 malloc し、ランタイムが解放する。
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* 最後に読み込んだファイルの情報 */
static struct
{
	int HasVideo, HasAudio;
	unsigned int TotalFrames, Scale, Rate, Width, Height;
	unsigned char Codec[4];
	char Type[4];	/* 直前の strh のストリーム種別 */
	unsigned int FormatTag, Channels, SamplesPerSec, AvgBytesPerSec;
} info;

static unsigned int le32( const unsigned char *p )
{
	return p[0] | p[1] << 8 | p[2] << 16 | (unsigned int)p[3] << 24;
}

static unsigned int le16( const unsigned char *p )
{
	return p[0] | p[1] << 8;
}

/* hdrl リストの中身を走査する (strl リストへは再帰で入る) */
static void walk( const unsigned char *p, size_t n )
{
	while ( n >= 8 )
	{
		size_t size = le32( p + 4 );
		const unsigned char *d = p + 8;
		if ( size > n - 8 )
			size = n - 8;

		if ( !memcmp( p, "LIST", 4 ) && size >= 4 )
			walk( d + 4, size - 4 );
		else if ( !memcmp( p, "avih", 4 ) && size >= 20 )
			info.TotalFrames = le32( d + 16 );
		else if ( !memcmp( p, "strh", 4 ) && size >= 28 )
		{
			memcpy( info.Type, d, 4 );
			if ( !memcmp( info.Type, "vids", 4 ) && !info.HasVideo )
			{
				info.Scale = le32( d + 20 );
				info.Rate = le32( d + 24 );
			}
		}
		else if ( !memcmp( p, "strf", 4 ) && !memcmp( info.Type, "vids", 4 ) && !info.HasVideo && size >= 20 )
		{
			int height = (int)le32( d + 8 );
			info.HasVideo = 1;
			info.Width = le32( d + 4 );
			info.Height = height < 0 ? -height : height;
			memcpy( info.Codec, d + 16, 4 );
		}
		else if ( !memcmp( p, "strf", 4 ) && !memcmp( info.Type, "auds", 4 ) && !info.HasAudio && size >= 12 )
		{
			info.HasAudio = 1;
			info.FormatTag = le16( d );
			info.Channels = le16( d + 2 );
			info.SamplesPerSec = le32( d + 4 );
			info.AvgBytesPerSec = le32( d + 8 );
		}

		size += size & 1;
		if ( size > n - 8 )
			break;
		p += 8 + size;
		n -= 8 + size;
	}
}

/* ファイルを読み込み、AVI ヘッダの情報を保持する。AVI でなければ -1 */
int mp3infp_Load( int hWnd, const char *FileName )
{
	unsigned char h[12];
	FILE *fp = fopen( FileName, "rb" );

	memset( &info, 0, sizeof info );
	if ( fp == NULL )
		return -1;

	if ( fread( h, 1, 12, fp ) == 12 && !memcmp( h, "RIFF", 4 ) && !memcmp( h + 8, "AVI ", 4 ) )
	{
		while ( fread( h, 1, 12, fp ) == 12 )
		{
			long size = le32( h + 4 );
			if ( !memcmp( h, "LIST", 4 ) && !memcmp( h + 8, "hdrl", 4 ) && size >= 4 )
			{
				unsigned char *buf = malloc( size - 4 );
				size_t got = buf ? fread( buf, 1, size - 4, fp ) : 0;
				walk( buf, got );
				free( buf );
				break;
			}
			if ( fseek( fp, size + ( size & 1 ) - 4, SEEK_CUR ) != 0 )
				break;
		}
	}
	fclose( fp );
	return info.HasVideo || info.HasAudio ? 0 : -1;
}

/* 指定した情報の値を返す。ファイルに無い値は "なし" で FALSE */
int mp3infp_GetValue( const char *Value, char **buf )
{
	char s[128];
	double fps = info.Scale ? (double)info.Rate / info.Scale : 0;

	if ( !strcmp( Value, "VFMT" ) && info.HasVideo )
		snprintf( s, sizeof s, "%.4s, %ux%u, %.2ffps, %uframes",
			info.Codec, info.Width, info.Height, fps, info.TotalFrames );
	else if ( !strcmp( Value, "AFMT" ) && info.HasAudio )
	{
		char format[8];
		if ( info.FormatTag == 1 )
			strcpy( format, "PCM" );
		else if ( info.FormatTag == 0x55 )
			strcpy( format, "MP3" );
		else
			snprintf( format, sizeof format, "0x%04X", info.FormatTag );
		snprintf( s, sizeof s, "%s, %uHz, %uch, %ukbps",
			format, info.SamplesPerSec, info.Channels, info.AvgBytesPerSec * 8 / 1000 );
	}
	else if ( !strcmp( Value, "TIME" ) && info.HasVideo && info.Rate > 0 )
	{
		unsigned int sec = (unsigned int)( (unsigned long long)info.TotalFrames * info.Scale / info.Rate );
		snprintf( s, sizeof s, "%u:%02u:%02u", sec / 3600, sec / 60 % 60, sec % 60 );
	}
	else
	{
		*buf = strdup( "なし" );
		return 0;
	}

	*buf = strdup( s );
	return 1;
}
